/*
 * Implements a topology panel that narrows a set of ReferenceInfo entries down to one device
 * reference as the user picks family, voltage, power in kW or HP, current, IP and firmware.
 * BuildLayout binds the panel to a FortisTopologyHMIPresenter and reads a control-parameters flag
 * from it. ReferenceFilterUtility does the filtering, and the Populate methods copy its results
 * into the combo boxes and the reference list box. Each filter path clears the presenter's
 * create-button state, refills the controls, rewrites the reference-code labels and ends with
 * CheckForSingleReference. The list fields and tempReferenceList are shared state that these
 * methods replace on each pass, so they follow the latest filter result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CommonDtmShared;
using CommonServicesPresenter.DriveIdentificationChange;
using GUILibrary.Controls.WindowsForms.CollapsablePanel;
using GUILibraryInterfaces;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.TopologyPanel;
using System.Diagnostics;

namespace MiviRia.TopologyPanel
{
	/// <summary>
	/// Fortis Topology object.
	/// </summary>
	public partial class FortisTopology : TopologyHMIPanel
	{
        #region Constants
        /// <summary>
        /// Keys passed as the first argument to the presenter's SendSetInfoRequest and
        /// SendGetInfoRequest calls. REFERENCE_FILTERING_CONTENT, CREATE_TOPOLOGY_BTN_MANAGEMENT
        /// and CONTROL_PARAMETERS_STATUS are used that way in the methods below.
        /// </summary>
        private const string REFERENCE_FILTERING_CONTENT = "referenceFilteringContent";
        private const string CREATE_TOPOLOGY_BTN_MANAGEMENT = "createTopologyButtonManagement";
        private const string OPTION_BOARD_SELECTION = "OPTION_BOARD_SELECTION";
        private const string UPDATE_VALUE_TO_MODEL = "updateValueToModel";
        private const string GET_PREVIOUS_SELECTION = "GET_PREVIOUS_SELECTION";
        private const string GET_DTM_TAG = "GET_DTM_TAG";
        private const string GET_DEVICE_NAME = "GET_DEVICE_NAME";
        private const string CreationModeActivated = "CreationModeActivated";
        private const string PARTIAL_FACTORY_SETTINGS_MSG = "PARTIAL_FACTORY_SETTINGS_MSG";
        private const string COMBO_OPTION_BOARD1 = "comboBoxOptionBoard1";
        private const string COMBO_OPTION_BOARD2 = "comboBoxOptionBoard2";
        private const string COMBO_OPTION_BOARD3 = "comboBoxOptionBoard3";
        private const string CONTROL_PARAMETERS_STATUS = "CONTROL_PARAMETERS_STATUS";
        protected const string WIZARD_BUTTON_PRESSED_EVENT = "ButtonPressed";
        protected const string WIZARD_BUTTON_OK = "OK";
        private const string INVARIANT_EMPTY_ITEM = "empty";
        #endregion
        #region Fields
        private bool isPartialFactoryMsgShown;
        private bool showPartialFactoryMsg;
        private bool IsCreateModeActivated;
        private bool buildReferenceObjectsForModifyComplete;
        private bool moduleModified;
        private bool firmwareModified;
        private bool isReferenceMinimized;
        private bool isOptionBoardMinimized;
        private bool refillingOptionBoardList;
        #endregion CONSTANTS
        #region VARIABLES

        /// <summary>
        /// Set in BuildLayout by an "as" cast of the base presenter. It stays null when that
        /// presenter is missing or of another type, which is why every use below checks it first.
        /// </summary>
        private FortisTopologyHMIPresenter _fortisTopologyHmiPresenter = null;
		/// <summary>
		/// PopulateReferenceDependancies fills these lists by ref through ReferenceFilterUtility,
		/// and any of them may come back null. PopulatePowerOptionsBasedOnReference later clears
		/// powerList and hpList and rebuilds them from the filtered references.
		/// </summary>
		private List<string> singlePhaseVoltageList = null;
		private List<string> threePhaseVoltageList = null;
		private List<string> powerList = null;
		private List<string> hpList = null;
		private List<string> currentList = null;
        private List<string> firmwareList = null;
        private List<string> ipList = null;
		/// <summary>
		/// The full reference set returned for the selected family; PopulateReferenceDependancies
		/// copies it into tempReferenceList and the list box.
		/// </summary>
		private List<ReferenceInfo> refInfoList = null;
        private ReferenceFilterUtility referenceFilterUtility;
        /// <summary>
        /// Mirrors the ReferenceInfo entries behind the reference list box. Both methods that
        /// refill lstBox clear it and add the new entries first, so it always matches the last
        /// fill.
        /// </summary>
        private List<ReferenceInfo> tempReferenceList = new List<ReferenceInfo>();
        private ReferenceInfo chosenReference = new ReferenceInfo();
        private bool isControlParametersExist;
        private bool _suppressKeyPressForDeviceName;

        private List<string> optionBoard1List = new List<string>();
        private List<string> optionBoard2List = new List<string>();
        private List<string> optionBoard3List = new List<string>();

        // To distinguish NOT ALLOWED modules depending on firmware version
        private List<string> optionBoard2ListNotAllowedInV1 = new List<string>() { "Analog encoder module", "Resolver module", "HTL encoder module" };
        private List<string> optionBoard2ListNotAllowedInV2 = new List<string> { "HTL encoder module" };

        // To distinguish NOT ALLOWED modules depending on firmware version
        private List<string> optionBoard1ListNotAllowedInLowerVersionsV18 = new List<string> { "Powerlink" };
        private List<string> optionBoard3ListNotAllowedInVersionsBelowV21 = new List<string> { "Safety module" };

        private SelectedReferenceData _lastSelectedData = new SelectedReferenceData();
        /// <summary>
        /// Created unsignaled (false), so any WaitOne on it blocks until Set is called.
        /// </summary>
        private System.Threading.ManualResetEvent referenceUpdateComplete = new System.Threading.ManualResetEvent(false);
        private string BinaryConfigurationFilePath = "";
        private IList<string> safetySupportedVersions = new List<string>() { "V2.1IEXX" };
        #endregion

        #region Controls
        private IContainer components;
        private CustomPanel pnlFamily;
        private CustomPanel pnlHeaderFamily;
        private Label lblStandard;
        private Label lblNeraFamily;
        private Label lblMCECompact;
        private CustomPanel pnlMCECompact;
        private Button btnMCECompact;
        private Label lblMCE;
        private CustomPanel pnlMCELH;
        private CustomPanel pnlFSP;
        private Button btnFSP;
        private CustomPanel pnlStdFly;
        private Button btnStd;
        private Label lblFSP;
        private FlowLayoutPanel flowLayoutPnlMain;
        private CustomPanel pnlReference;
        private TextBox txtBoxSearch;
        private ListBox lstBox;
        private ComboBox cmbBoxVersion;
        private Label lblVersion;
        private ComboBox cmbBoxCurrent;
        private Label lblCurrent;
        private ComboBox cmbBoxPower;
        private RadioButton rdBtnHP;
        private RadioButton rdBtnKW;
        private Label lblPower;
        private GroupBox grpBox3phase;
        private Label lblVoltage;
        private PictureBox pictureBoxRefMinimize;
        private Label lblReferenceFilter;
        private RadioButton radioBtn3phaseO1;
        private RadioButton radioBtn3phaseO2;
        private RadioButton radioButtonStd;
        private RadioButton radioBtnMCE;
        private PictureBox pictureBoxOBMinimize;
        private Label lblOptionBoards;
        private Label lblOptionBoard2;
        private Label lblOptionBoard1;
        private ComboBox comboBoxOptionBoard2;
        private ComboBox comboBoxOptionBoard1;
        private TextBox txtBoxDeviceName;
        private Label lblDeviceName;
        private Label lblReferenceHighlight;
        private Button btnReset;
        private Label lblRefereneATV;
        private Label lblReference630;
        private Label lblReferenceVoltageSelection;
        private Label lblReferencePowerSelection;
        private Label lblReferenceHardwareSelection;
        private ToolTip toolTip;
        private Panel pnlSeperator;
        private FlowLayoutPanel flowLayoutPanel3Phase;
        private FlowLayoutPanel flowLayoutPanelVoltage;
        private CustomPanel pnlHeaderReference;
        private CustomPanel panelOBMain;
        private CustomPanel panelOBHeader;
        private CustomPanel panelDeviceName;
        private Label labelOptionBoard;
        private Button btnMCELHD;
        private RadioButton radioButtonFSP;
        private RadioButton radioBtnMCELH;
        private RadioButton radioBtnMCECompact;
        private ComboBox cmbBoxIP;
        private Label lblIP;
        private RadioButton radioBtn3phaseO3;
        private RadioButton rbMultiDrive;
        private Label lblMultiDrive;
        private CustomPanel pnlMultiDrive;
        private Button btnMultiDrive;
        private Panel pnlSEPInformatioin;
        private Label label1;
        private PictureBox pictureBox1;
        private RadioButton radioBtn3phaseO4;
        private RadioButton radioBtn3phaseO5;
        private RadioButton radioBtn3phaseO6;
        private RadioButton rbAPMStandard;
        private Label lblAPMStandard;
        private CustomPanel pnlAPMStandard;
        private Button btnAPMStandard;
        private RadioButton rbAPMRegen;
        private Label lblAPMRegen;
        private CustomPanel pnlAPMLowHarmonic;
        private Button btnAPMRegen;
        private ComboBox comboBoxOptionBoard3;
        private Label lblOptionBoard3;
        #endregion

        #region Properties
        private Size ReferenceSectionOriginalSize { get; set; }
        private Size OptionBoardSectionOriginalSize { get; set; }
        private ReferenceInfo referenceInfo = new ReferenceInfo();
		/// <summary>
		/// card family selection 
		/// </summary>
		private string selectedFamily = string.Empty;

		#endregion

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FortisTopology()
		{
			// Must run first, because the lines after it use controls that are null until it has
			// run.
			InitializeComponent();

            // Each option-board combo starts bound to its own empty list, so it shows no items
            // until a new list is assigned.
            comboBoxOptionBoard1.DataSource = new List<string>();
            comboBoxOptionBoard2.DataSource = new List<string>();
            comboBoxOptionBoard3.DataSource = new List<string>();
			psButtonHelp.Click += buttonHelp_Click;
        }

		/// <summary>
		/// Build the layout.
		/// </summary>
		/// <param name="context">
		/// Device template notation.
		/// </param>
		public override void BuildLayout(string context)
		{
			// The base layout runs first, so topologyHMIPresenter is read only after the base
			// class has had its chance to set it up.
			base.BuildLayout(context);
			Stopwatch s = new Stopwatch();
			s.Start();
			referenceFilterUtility = new ReferenceFilterUtility();
			// The cast yields null when the presenter is absent or of another type. In that case
			// the info requests are skipped and isControlParametersExist keeps its default of
			// false.
			_fortisTopologyHmiPresenter = topologyHMIPresenter as FortisTopologyHMIPresenter;
			if (_fortisTopologyHmiPresenter != null) // modifying a topology
			{
				
				_fortisTopologyHmiPresenter.SendSetInfoRequest(REFERENCE_FILTERING_CONTENT, null);
                var controlParameter = _fortisTopologyHmiPresenter.SendGetInfoRequest(CONTROL_PARAMETERS_STATUS);
                // Only a boxed bool is accepted. Null or any other type leaves the flag unchanged.
                if (controlParameter is bool)
                {
                    this.isControlParametersExist = (bool)controlParameter;
                }
			}

			// kW is the default unit, so PopulateReferenceDependancies fills the power combo from
			// powerList rather than hpList.
			rdBtnKW.Checked = true;

            // The net effect is that the device-name box is disabled when control parameters exist
            // and left as it is otherwise.
            if (this.isControlParametersExist)
            {
                txtBoxDeviceName.Enabled = !this.isControlParametersExist;
            }

			// The designer sizes of the option-board and reference panels are captured once, after
			// the base layout has run.
			OptionBoardSectionOriginalSize = panelOBMain.Size;
			ReferenceSectionOriginalSize = pnlReference.Size;

            s.Stop();
            // Both calls follow the size capture, so any visibility change they make does not
            // affect the stored sizes.
            UpdateComboBox3Visibility();
            SetSEPInformationPanalVisibility();
        }

		/// <summary>
		/// Scroll to the corresponding device selection.
		/// </summary>
		/// <param name="activeControl">
		/// Current device selection.
		/// </param>
		/// <returns>
		/// Coordinates where the device should be.
		/// </returns>
		protected override Point ScrollToControl(Control activeControl)
		{
			return base.ScrollToControl(activeControl);
		}

		/// <summary>
		///  Creates an instance of FortisTopologyHMIPresenter.
		/// </summary>
		/// <param name="id">GuiId of the class that can be used as key to register with view where required.</param>
		/// <returns>Returns the created instance of type HMIPresenter.</returns>
		public override HMIPresenter CreateHMIPresenter(string id)
		{
			// Lazy creation: the first call builds the presenter with this panel as its view, and
			// later calls return that same instance whatever id they pass.
			if (topologyHMIPresenter == null)
			{
				topologyHMIPresenter = new FortisTopologyHMIPresenter(id, this);
			}

			return topologyHMIPresenter;
		}

		public override HMIPresenter GetHMIPresenter(string id)
		{
			// The id is ignored. This returns null until CreateHMIPresenter has run.
			return topologyHMIPresenter;
		}

		/// <summary>
		/// Populates the filtered lists of dependencies.
		/// </summary>
		/// <param name="selectedFamily">
		/// Currently selected family from composite.
		/// </param>
		private void PopulateReferenceDependancies(string selectedFamily)
		{
			// The utility replaces all eight lists through ref parameters. Each block below runs
			// only for a non-null list, so a null result leaves that control's previous items in
			// place.
			referenceFilterUtility.PopulateReferenceDependancies(
				selectedFamily,
				ref refInfoList,
				ref powerList,
				ref singlePhaseVoltageList,
				ref threePhaseVoltageList,
				ref hpList,
				ref firmwareList,
				ref currentList,
				ref ipList);

			if (firmwareList != null)
			{
				// Items are cleared before BeginUpdate. Duplicates are skipped, the versions are
				// sorted, and the selection is cleared so no version is preset here.
				cmbBoxVersion.Items.Clear();
				cmbBoxVersion.BeginUpdate();
				foreach (string firmware in firmwareList)
				{
                    if (!cmbBoxVersion.Items.Contains(firmware))
                    {
                        cmbBoxVersion.Items.Add(firmware);
                    }
				}
                if (cmbBoxVersion.Items.Count > 0)
                {
                    SortComboBoxItems(cmbBoxVersion);
                    cmbBoxVersion.SelectedIndex = -1;
                }
                cmbBoxVersion.EndUpdate();
			}

			if (refInfoList != null)
			{
				lstBox.Items.Clear();
                tempReferenceList.Clear();
                // The backing list is synced before the list box, so an index into the shown
                // references can be matched against the same set. Several ReferenceInfo entries
                // may share one Reference string, and each string is shown once.
                tempReferenceList.AddRange(refInfoList);
				lstBox.BeginUpdate();
				foreach (ReferenceInfo ri in refInfoList)
				{
					if (!lstBox.Items.Contains(ri.Reference))
					{
						lstBox.Items.Add(ri.Reference);
					}
				}
				lstBox.EndUpdate();
				SortReferences(lstBox);
                lstBox.SelectedIndex = -1;
			}


			if (powerList != null)
			{
				cmbBoxPower.Items.Clear();
				cmbBoxPower.BeginUpdate();
				// The unit radio buttons pick the source: kW reads powerList, HP reads hpList.
				// Empty strings are skipped. If neither button is checked, the combo is left
				// empty.
				if (rdBtnKW.Checked)
				{
					foreach (string p in powerList)
					{
						if (!string.IsNullOrEmpty(p))
						{
							cmbBoxPower.Items.Add(p);
						}
					}
				}
				else if (rdBtnHP.Checked)
				{
					foreach (string p in hpList)
					{
						if (!string.IsNullOrEmpty(p))
						{
							cmbBoxPower.Items.Add(p);
						}
					}
				}

				SortComboBoxItems(cmbBoxPower);
				cmbBoxPower.EndUpdate();
			}

			if (currentList != null)
			{
				cmbBoxCurrent.Items.Clear();
				cmbBoxCurrent.BeginUpdate();
				// Unlike the version and reference blocks, currents and IPs are added without a
				// duplicate check.
				foreach (string c in currentList)
				{
					cmbBoxCurrent.Items.Add(c);
				}
				SortComboBoxItems(cmbBoxCurrent);
				cmbBoxCurrent.EndUpdate();
			}


            if (ipList != null)
            {
                cmbBoxIP.Items.Clear();
                cmbBoxIP.BeginUpdate();
                foreach (string ip in ipList)
                {
                    cmbBoxIP.Items.Add(ip);
                }
                SortComboBoxItems(cmbBoxIP);
                cmbBoxIP.EndUpdate();
            }


            // In create mode the first sorted version is selected automatically. Its text is
            // stored in Tag, and the commit handler is called directly, because setting
            // SelectedIndex from code does not raise SelectionChangeCommitted.
            if (cmbBoxVersion.Items.Count > 0 && IsCreateModeActivated)
            {
                cmbBoxVersion.SelectedIndex = 0;
                cmbBoxVersion.Tag = cmbBoxVersion.Text;
                cmbBoxVersion_SelectionChangeCommitted(cmbBoxVersion, new EventArgs());
            }

        }

		/// <summary>
		/// Populates the current values.
		/// </summary>
		/// <param name="filteredList">
		/// Filtered Reference info list used for populating.
		/// </param>
		/// <param name="selectedCurrent">
		/// current value selected for filtering.
		/// </param>
        private void PopulateCurrentOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedCurrent)
        {
            // Builds the distinct currents of the filtered references, sorts them, then restores
            // the caller's choice. A non-empty value already listed is selected. A non-empty value
            // not in the list is appended after sorting, so it sits at the end, and is selected.
            // An empty value leaves nothing selected.
            cmbBoxCurrent.Items.Clear();
            foreach (ReferenceInfo item in filteredList)
            {
                if (!cmbBoxCurrent.Items.Contains(item.Current))
                {
                    cmbBoxCurrent.Items.Add(item.Current);
                    cmbBoxCurrent.SelectedIndex = -1;
                }
            }
            SortComboBoxItems(cmbBoxCurrent);

            if ((!string.IsNullOrEmpty(selectedCurrent)) && cmbBoxCurrent.Items.Contains(selectedCurrent))
            {
                cmbBoxCurrent.SelectedItem = selectedCurrent;
            }
            else if ((!string.IsNullOrEmpty(selectedCurrent)) && !cmbBoxCurrent.Items.Contains(selectedCurrent)) // Item is not present in drop-down list 
            {
                cmbBoxCurrent.Items.Add(selectedCurrent);
                cmbBoxCurrent.SelectedItem = selectedCurrent;
            }
            else if ((string.IsNullOrEmpty(selectedCurrent)) && cmbBoxCurrent.Items.Count > 0)
            {
                cmbBoxCurrent.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Populates the current values.
        /// </summary>
        /// <param name="filteredList">
        /// Filtered Reference info list used for populating cmbBoxIP.
        /// </param>
        /// <param name="selectedIp">
        /// current IP selected for filtering.
        /// </param>
        private void PopulateIpOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedIp)
        {
            // Same pattern as the current combo. References whose IP is null are skipped, so a
            // filtered set with no IP values leaves the combo empty unless selectedIp is re-added.
            cmbBoxIP.Items.Clear();
            foreach (ReferenceInfo item in filteredList)
            {
                if (item.IP != null)
                {
                    if (!cmbBoxIP.Items.Contains(item.IP))
                    {
                        cmbBoxIP.Items.Add(item.IP);
                        cmbBoxIP.SelectedIndex = -1;
                    }
                }
            }
            SortComboBoxItems(cmbBoxIP);
            if ((!string.IsNullOrEmpty(selectedIp)) && cmbBoxIP.Items.Contains(selectedIp))
            {
                cmbBoxIP.SelectedItem = selectedIp;
            }
            else if ((!string.IsNullOrEmpty(selectedIp)) && !cmbBoxIP.Items.Contains(selectedIp)) // Item is not present in drop-down list 
            {
                cmbBoxIP.Items.Add(selectedIp);
                cmbBoxIP.SelectedItem = selectedIp;
            }
            else if ((string.IsNullOrEmpty(selectedIp)) && cmbBoxIP.Items.Count > 0)
            {
                cmbBoxIP.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Populates the filtered lsits of Power options.
        /// </summary>
        /// <param name="filteredList">
        /// Filtered Reference info list used for populating.
        /// </param>
        /// <param name="selectedPower">
        /// Selected power resulting value to be used for filtering.
        /// </param>
        /// <param name="selectedPowerOption">
        /// kW or HP.
        /// </param>
        private void PopulatePowerOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedPower, string selectedPowerOption)
        {
            // The caller's power string is kept in a local before the combo is cleared, then
            // restored with the same three-way rule as current and IP.
            string locSelectedPower = selectedPower;
            cmbBoxPower.Items.Clear();

            // Both lists must be non-null for any rebuild. If either is null, the combo stays
            // empty apart from a re-added non-empty selection.
            if (hpList != null && powerList != null)
            {
                //To clear the old list:
                hpList.Clear();
                powerList.Clear();
                foreach (ReferenceInfo item in filteredList)
                {
                    // The option string decides the combo's contents. "Power" shows item.Power,
                    // "HP" shows item.HP, and any other string leaves the combo empty. powerList
                    // and hpList are rebuilt in both units either way.
                    if (selectedPowerOption == "Power")
                    {
                        if (!cmbBoxPower.Items.Contains(item.Power))
                        {
                            if (!string.IsNullOrEmpty(item.Power))
                            {
                            cmbBoxPower.Items.Add(item.Power);
                                cmbBoxPower.SelectedIndex = -1;
                            }
                        }
                    }
                    else if (selectedPowerOption == "HP")
                    {
                        if (!cmbBoxPower.Items.Contains(item.HP))
                        {
                            if (!string.IsNullOrEmpty(item.HP))
                            {
                            cmbBoxPower.Items.Add(item.HP);
                                cmbBoxPower.SelectedIndex = -1;
                            }
                        }
                    }

                    //To populate the new lists:
                    if (!powerList.Contains(item.Power))
                    {
                        if (!string.IsNullOrEmpty(item.Power))
                        {
                        powerList.Add(item.Power);
                    }
                    }

                    if (!hpList.Contains(item.HP))
                    {
                        if (!string.IsNullOrEmpty(item.HP))
                        {
                        hpList.Add(item.HP);
                    }
                }
            }
            }

            SortComboBoxItems(cmbBoxPower);

            if ((!string.IsNullOrEmpty(locSelectedPower)) && cmbBoxPower.Items.Contains(locSelectedPower))
            {
                cmbBoxPower.SelectedItem = locSelectedPower;
            }
            else if ((!string.IsNullOrEmpty(locSelectedPower)) && !cmbBoxPower.Items.Contains(locSelectedPower)) // Item is not present in drop-down list 
            {
                cmbBoxPower.Items.Add(locSelectedPower);
                cmbBoxPower.SelectedItem = locSelectedPower;
            }
            else if ((string.IsNullOrEmpty(locSelectedPower)) && cmbBoxPower.Items.Count > 0)
            {
                cmbBoxPower.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Method called to populate voltage options based on family selected on previous page.
        /// </summary>
        /// <param name="selectedFamily">
        /// Selected Family from card compositor page.
        /// </param>
        private void PopulateVoltageOptionsBasedOnFamily(string selectedFamily)
        {
            // Several spellings of a family share one layout. Each case sets which of the six
            // voltage radio buttons show and their captions.
            switch (selectedFamily)
            {
                // Only O2's caption is set here. O1 becomes visible but keeps whatever caption an
                // earlier family gave it.
                case "IP21 LHD":
				case "IP21LHD":
					radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = false;
                    radioBtn3phaseO2.Text = "380...480V";
                    radioBtn3phaseO4.Visible = radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    break;
                case "MCE Compact":
				case "MCECompact":
				case "High Performance":
				case "MCE LH":
                case "MCELHD":
                case "Regenerative":
                    radioBtn3phaseO1.Visible = radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "440V";
                    radioBtn3phaseO3.Text = "480V";
                    radioBtn3phaseO4.Visible = radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    break;
                case "MultiDrive":
                    radioBtn3phaseO1.Visible = radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "440V";
                    radioBtn3phaseO3.Text = "480V";
                    radioBtn3phaseO6.Visible = false;
                    radioBtn3phaseO4.Visible = false;
                    radioBtn3phaseO5.Visible = false;
                    break;
                case "APMStandard":
				case "APM Standard":
				case "Standard APM Single Drive":
					radioBtn3phaseO1.Visible = radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "440V";
                    radioBtn3phaseO3.Text = "480V";
                    radioBtn3phaseO4.Visible = true;
                    radioBtn3phaseO5.Visible = true;
                    radioBtn3phaseO6.Visible = true;
                    radioBtn3phaseO4.Text = "500V";
                    radioBtn3phaseO5.Text = "600V";
                    radioBtn3phaseO6.Text = "690V";
                    break;
                // Same captions and visibility as the APM Standard case, with all six buttons
                // shown.
                case "APM Low Harmonic":
				case "APMLowHarmonic":
					case "APM Low Harmonic/Regen":
						radioBtn3phaseO2.Visible = true;
						radioBtn3phaseO3.Visible = true;
						radioBtn3phaseO1.Text = "400V";
						radioBtn3phaseO2.Text = "440V";
						radioBtn3phaseO3.Text = "480V";
						radioBtn3phaseO1.Visible = true;
						radioBtn3phaseO4.Visible = true;
						radioBtn3phaseO5.Visible = true;
						radioBtn3phaseO6.Visible = true;
						radioBtn3phaseO4.Text = "500V";
						radioBtn3phaseO5.Text = "600V";
						radioBtn3phaseO6.Text = "690V";
						break;
                // O3 and O6 are hidden, and O4 and O5 are shown with captions "600V" and
                // "500...690V".
                case "IP21":
				case "Standard":
					radioBtn3phaseO1.Text = "200...240V";
                    radioBtn3phaseO2.Text = "380...480V";
                    radioBtn3phaseO4.Text = "600V";
                    radioBtn3phaseO5.Text = "500...690V";
                    radioBtn3phaseO3.Visible = false;
                    radioBtn3phaseO1.Visible = radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO4.Visible = radioBtn3phaseO5.Visible = true;
                    radioBtn3phaseO6.Visible = false;
                    break;
                case "FSP":
                    radioBtn3phaseO1.Visible = false;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO2.Text = "380...440V";
                    radioBtn3phaseO3.Visible = false;
                    radioBtn3phaseO4.Visible = radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    break;
                // An unknown family shows O1 and O2 and hides O3 and O6. The captions and the
                // visibility of O4 and O5 stay as the previous family left them.
                default:
                    radioBtn3phaseO1.Visible = radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    break;
            }
            // Called after every family change, as BuildLayout also does.
            UpdateComboBox3Visibility();
        }

        /// <summary>
        /// Populates the filtered lsits of references.
        /// </summary>
        /// <param name="filteredList">
        /// Filtered Reference info list used for populating.
        /// </param>
        private void PopulateReferencesBasedOnFilteredList(List<ReferenceInfo> filteredList)
        {
            // Replaces the shown references with the filtered set. tempReferenceList is refilled
            // first, duplicate Reference strings appear once, and the list is sorted with no
            // selection.
            tempReferenceList.Clear();
            tempReferenceList.AddRange(filteredList);
            lstBox.Items.Clear();
            lstBox.BeginUpdate();
            foreach (ReferenceInfo reference in filteredList)
            {
                if (!lstBox.Items.Contains(reference.Reference))
                {
                    lstBox.Items.Add(reference.Reference);
                }
            }
            lstBox.EndUpdate();
            SortReferences(lstBox);
            lstBox.SelectedIndex = -1;
        }

        /// <summary>
        /// To update the power reference list, depending upon the power selected.
        /// </summary>
        /// <param name="selectedPower">
        /// Power selected by the user
        /// </param>
        /// <param name="selectedPowerOption">
        /// Power option selected kW or HP.
        /// </param>
        private void UpdateReferenceSelectionBasedOnPower(string selectedPower, string selectedPowerOption)
        {
            // Builds the power part of the reference code from a kW value. An HP choice is first
            // converted to a kW string: through ToggleHPtokW when radio buttons O5 and Std are
            // both checked, otherwise through ToggleHPtokW690V.
            string s = string.Empty;

            if (selectedPowerOption == "HP")
            {
                if (radioBtn3phaseO5.Checked && radioButtonStd.Checked)
                {
                    s = referenceFilterUtility.ToggleHPtokW(selectedPower);
                }
                else
                {
                    s = referenceFilterUtility.ToggleHPtokW690V(selectedPower);
                }
            }
            else
            {
                s = selectedPower;
            }

            string[] sep = { "kW" };
            // The text before the first "kW" is parsed with the invariant culture, so a decimal
            // point is read the same way under any UI culture.
            string[] selPowerString = s.Split(sep, StringSplitOptions.None);

            if (!string.IsNullOrEmpty(selPowerString[0]))
            {
            double selectedPowerValue;
                var range = NumberStyles.Float;
                if (Double.TryParse(selPowerString[0], range, CultureInfo.InvariantCulture, out selectedPowerValue))
            {

                // Worked values: 0.75 gives U07, 5.5 gives 5.5*10=55 and so U55, 15 gives D15, 250
                // gives floor(25.0)=25 and so C25, 1500 gives M15, and 12000 gives T12. A value
                // that fits no range, such as 0.5 or 9.5, or text that does not parse, leaves the
                // label unchanged.
                if ((selectedPowerValue == 0.75))
                {
                    lblReferencePowerSelection.Text = "U07";
                }
                else if((selectedPowerValue >= 1) &&(selectedPowerValue <= 9) && (selectedPowerValue != 0.75)) 
                {
                        lblReferencePowerSelection.Text = "U" + Convert.ToInt32(selectedPowerValue * 10);
                }
                else if ((selectedPowerValue >= 10) && (selectedPowerValue <= 99))
                {
                        // Convert.ToInt32 rounds to nearest with ties to even, so 12.5 gives D12
                        // while 15.5 gives D16. The C branch floors instead, so 255 gives C25.
                        lblReferencePowerSelection.Text = "D" + Convert.ToInt32(selectedPowerValue * 1);
                }
                else if ((selectedPowerValue >= 100) && (selectedPowerValue <= 999))
                {
                        lblReferencePowerSelection.Text = "C" + Convert.ToInt32(Math.Floor(selectedPowerValue * 0.1));
                }
                else if ((selectedPowerValue >= 1000) && (selectedPowerValue <= 9999))
                {
                        lblReferencePowerSelection.Text = "M" + Convert.ToInt32(selectedPowerValue * 0.01);
                }
                else if((selectedPowerValue >= 10000) && (selectedPowerValue <= 99999))
                {
                        lblReferencePowerSelection.Text = "T" + Convert.ToInt32(selectedPowerValue * 0.001);
                      }
            }
            }
            else
            {
                // Reached when the text before "kW" is empty, for example when the power string is
                // empty or starts with "kW".
                lblReferencePowerSelection.Text = "***";
            }
        }

        /// <summary>
        /// To update the voltage text, depending upon the voltage selected.
        /// </summary>
        /// <param name="selectedVoltage">
        /// Voltage selected by the user
        /// </param>
        private void UpdateReferenceSelectionBasedOnVoltage(string selectedVoltage)
        {
            // Only these three exact strings map to a code. Any other string, including a caption
            // such as "400V", gives "**".
            switch (selectedVoltage)
            {
                case "200...240V":
                    lblReferenceVoltageSelection.Text = "M3";
                    break;
                case "380...480V":
                    lblReferenceVoltageSelection.Text = "N4";
                    break;
                case "600...690V":
                    lblReferenceVoltageSelection.Text = "Y";
                    break;
                default:
                    lblReferenceVoltageSelection.Text = "**";
                    break;
            }
        }

        /// <summary>
        /// Method called to apply filter on reference depending upon the options.
        /// </summary>
        /// <param name="selectedFamily">
        /// Selected Family from card compositor page.
        /// </param>
        /// <param name="selectedVoltage">
        /// Selected voltage options based on voltages selected.
        /// </param>
        /// <param name="selectedVoltageOption">
        /// Selected voltage option, single phase or three phase.
        /// </param>
        /// <param name="selectedPower">
        /// Selected Power options based on power selected.
        /// </param>
        /// <param name="selectedPowerOption">
        /// kW or Hp.
        /// </param>
        /// <param name="selectedCurrent">
        /// current selected.
        /// </param>
        private void SetFilterForFamily(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp)
        {
            // The utility computes the filtered references from all seven choices. A null result
            // leaves every control as it was, but CheckForSingleReference still runs.
            List<ReferenceInfo> filteredList = referenceFilterUtility.SetFilterForFamily(
                selectedFamily,
                selectedVoltage,
                selectedVoltageOption,
                selectedPower,
                selectedPowerOption,
                selectedCurrent,
                selectedIp);

            if (_fortisTopologyHmiPresenter != null)
            {
                //To ensure that the completion does not depend on this method since buildReferenceObjectsForModifyComplete might either be false or true depending upon the case..
                _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            }

            if (filteredList != null)
            {
                // Order of refill: versions for the family, then references, power, current and
                // IP. After that SetReferenceSelection is called with an empty string, then the
                // power and voltage parts of the label are rewritten from the passed choices, not
                // from the refilled combos.
                PopulateFirmwareVersionsBasedOnFamily(selectedFamily);
                PopulateReferencesBasedOnFilteredList(filteredList);
                PopulatePowerOptionsBasedOnReference(filteredList, selectedPower, selectedPowerOption);
                PopulateCurrentOptionsBasedOnReference(filteredList, selectedCurrent);
                PopulateIpOptionsBasedOnReference(filteredList, selectedIp);
                SetReferenceSelection(string.Empty);
                UpdateReferenceSelectionBasedOnPower(selectedPower, selectedPowerOption);
                UpdateReferenceSelectionBasedOnVoltage(selectedVoltage);
                ManageVisibilityOfReferenceSelectionLabels(true);
            }

            CheckForSingleReference();

        }

        private void PopulateFirmwareVersionsBasedOnFamily(string selectedFamily)
        {
            // Same fill as the version block in PopulateReferenceDependancies, but with no
            // automatic pick in create mode. A null list keeps the current versions.
            List<string> firmwareVersionList = referenceFilterUtility.SetFirmwareVersionsBasedOnFamily(selectedFamily);
            if (firmwareVersionList != null)
            {
                cmbBoxVersion.Items.Clear();
                cmbBoxVersion.BeginUpdate();
                foreach (string firmware in firmwareVersionList)
                {
                    if (!cmbBoxVersion.Items.Contains(firmware))
                    {
                        cmbBoxVersion.Items.Add(firmware);
                    }
                }
                if (cmbBoxVersion.Items.Count > 0)
                {
                    SortComboBoxItems(cmbBoxVersion);
                    cmbBoxVersion.SelectedIndex = -1;
                }
                cmbBoxVersion.EndUpdate();
            }
        }

        /// <summary>
        /// To set filter for power if power option is selected.
        /// </summary>
        /// <param name="sender">
        /// sender.
        /// </param>
        /// <param name="e">
        /// e event argument.
        /// </param>
        private void SetFilterForPower(object sender, EventArgs e)
        {
            // Runs before the sender check, so it runs even when the sender is not a ComboBox.
            CheckIfModifyTopologyCreation(sender);
            string powerOption = string.Empty;
            ComboBox ctrl = sender as ComboBox;
            if (ctrl != null)
            {
                // These option strings must match the "Power" and "HP" tests in
                // PopulatePowerOptionsBasedOnReference and UpdateReferenceSelectionBasedOnPower.
                if (rdBtnKW.Checked)
                {
                    powerOption = "Power";
                }
                else
                {
                    powerOption = "HP";
                }
                string selectedCurrent = CheckForSelectionOfCurrent();
                // Element 0 is passed as the voltage and element 1 as the voltage option, the same
                // order SetFilterForFamily takes them.
                string[] selectedVoltage = CheckForSelectionOfVoltage();
                string selectedFamily = CheckForSelectionOfFamily();
                string selectedIp = CheckForSelectionOfIp();
                List<ReferenceInfo> filteredList = referenceFilterUtility.SetReferencesBasedOnPower(
                    selectedFamily,
                    selectedVoltage[0],
                    selectedVoltage[1],
                    ctrl.SelectedItem.ToString(),
                    powerOption,
                    selectedCurrent,
                    selectedIp
                    );
                if (_fortisTopologyHmiPresenter != null)
                {
                    //To ensure that the completion does not depend on this method since buildReferenceObjectsForModifyComplete might either be false or true depending upon the case..
                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                }
                // Unlike SetFilterForFamily, this path does not refill the power combo, the
                // versions or the voltage label. Only references, current and IP are refilled, and
                // the power part of the label is then rewritten from the chosen item.
                if (filteredList != null)
                {
                    PopulateReferencesBasedOnFilteredList(filteredList);
                    PopulateCurrentOptionsBasedOnReference(filteredList, selectedCurrent);
                    PopulateIpOptionsBasedOnReference(filteredList, selectedIp);
                    SetReferenceSelection(string.Empty);
                    ManageVisibilityOfReferenceSelectionLabels(true);
                    UpdateReferenceSelectionBasedOnPower(ctrl.SelectedItem.ToString(), powerOption);
                }

                CheckForSingleReference();
            }
        }
	}
}

/*
 * A drive-family and reference selection panel built on SketchViewBase, holding the filter state,
 * option-board lists and designer controls for changing a drive's identification. BuildLayout runs
 * its body once per build/destroy cycle: it asks the presenter, when one is set, for filtering
 * content, online status, the current reference, expert level and two serial strings, then sets
 * defaults and collapses two sections. The UpdatePanelFor* methods each reconfigure the family
 * options, voltage choices, power units and captions for one product line by setting Visible,
 * Enabled and Text directly. Not every method touches every control, so what ends up visible can
 * depend on which method ran before.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using GUILibrary.Controls.WindowsForms.CollapsablePanel;
using HMIDeviceLibrary.SketchView;
using CommonServicesPresenter.DriveIdentificationChange;
using System.Reflection;

namespace CommonServicesPanel.DriveIdentificationChange
{
    public partial class CommonTopologyPanel : SketchViewBase
    {
        // Definition for context
        private const string REFERENCE_FILTERING_CONTENT = "referenceFilteringContent";
        /// <summary>
        /// Keys of this kind are handed verbatim to the presenter, as REFERENCE_FILTERING_CONTENT,
        /// DRIVE_REFERENCE_VALUE and GET_SERIAL_NO are in BuildLayout, so the string value, not the
        /// constant name, is what a request carries.
        /// </summary>
        private const string CREATE_TOPOLOGY_BTN_MANAGEMENT = "createTopologyButtonManagement";
        private const string OPTION_BOARD_SELECTION = "OPTION_BOARD_SELECTION";
        private const string UPDATE_VALUE_TO_DRIVE = "updateValueToDrive";
        private const string GET_PREVIOUS_SELECTION = "GET_PREVIOUS_SELECTION";
        private const string GET_DTM_TAG = "GET_DTM_TAG";
        private const string GET_DEVICE_NAME = "GET_DEVICE_NAME";
        private const string SHOW_MESSAGE = "SHOW_MESSAGE";
        private const string CreationModeActivated = "CreationModeActivated";
        private const string PARTIAL_FACTORY_SETTINGS_MSG = "PARTIAL_FACTORY_SETTINGS_MSG";
        /// <summary>
        /// Control names held as text rather than as references to the combo box fields.
        /// </summary>
        private const string COMBO_OPTION_BOARD1 = "comboBoxOptionBoard1";
        private const string COMBO_OPTION_BOARD2 = "comboBoxOptionBoard2";

        private const string DRIVE_REFERENCE_VALUE = "DRIVE_REFERENCE_VALUE";
        private const string GET_SERIAL_NO = "GET_SERIAL_NO";

        /// <summary>
        /// Text values named for the checked and unchecked states of SFE1; chkBxSFE1 itself is
        /// shown only by UpdatePanelForAVL.
        /// </summary>
        private const string SFE1_CHECKED = "8";
        private const string SFE1_UNCHECKED = "0";

        private const string INVARIANT_EMPTY_ITEM = "empty";

        /// <summary>
        /// Protected, so derived panels can match wizard events and button identifiers against the
        /// same text.
        /// </summary>
        protected const string WIZARD_BUTTON_PRESSED_EVENT = "ButtonPressed";
        protected const string WIZARD_BUTTON_OK = "OK";

        /// <summary>
        /// Starts false; nothing in BuildLayout or DestroyLayout resets it.
        /// </summary>
        bool isPartialFactoryMsgShown = false;
        // Variable indicating create mode is activated or not
        bool IsCreateModeActivated = false;

        /// <summary>
        /// Guards BuildLayout so its body runs once; DestroyLayout clears it, and the next
        /// BuildLayout then repeats every presenter query and creates a new ReferenceFilterUtility.
        /// </summary>
        bool isBuildLayout = false;

        /// <summary>
        /// Indicates the state of Reference panel expansion.
        /// </summary>
        private bool isReferenceMinimized = false;

        /// <summary>
        /// Indicates the state of SerialNumber panel expansion.
        /// </summary>
        private bool isSerialNoMinimized = false;

        /// <summary>
        /// Indicates the state of OptionBoardSection panel expansion.
        /// </summary>
        private bool isApplyMinimized = false;

        #region GET_REFERENCE_DESIGNATION_DATA fields
        /// <summary>
        /// When this stays null, BuildLayout skips every presenter request and only applies the
        /// local defaults and section collapsing, so the reference and card labels keep their
        /// designer text.
        /// </summary>
        private CommonTopologyHMIPresenter neraTopologyHmiPresenter = null;
        private List<string> singlePhaseVoltageList = null;
        private List<string> threePhaseVoltageList = null;
        private List<string> powerList = null;
        private List<string> hpList = null;
        private List<string> currentList = null;
        private List<string> firmwareList = null;
        /// <summary>
        /// These two start as empty objects, while the filter lists above and below start null and
        /// must be assigned before any code enumerates them.
        /// </summary>
        private List<ReferenceInfo> tempReferenceList = new List<ReferenceInfo>();
        private ReferenceInfo chosenReference = new ReferenceInfo();
        private List<string> ipList = null;
        private List<string> countryStandardList = null;
        private List<string> seriesList = null;
        private List<string> pwicList = null;
        private List<ReferenceInfo> refInfoList = null;
        private ReferenceFilterUtility referenceFilterUtility = null;
        /// <summary>
        /// Filled from the presenter's ONLINE_STATUS answer in BuildLayout; stays false when no
        /// presenter is set.
        /// </summary>
        private bool isOnline = false;
        private bool isExpertLevel = false;
        /// <summary>
        /// Unsigned 16-bit counts, so they cannot hold negative values and default to 0.
        /// </summary>
        private ushort noOfInvBricks;
        private ushort noOfRecBricks;
        #endregion
        /// <summary>
        /// Both option-board lists start empty rather than null.
        /// </summary>
        private List<string> optionBoard1List = new List<string>();
        private List<string> optionBoard2List = new List<string>();
        /// <summary>
        /// Unlike the two lists above it, this one is populated at construction with exactly three
        /// entries.
        /// </summary>
        private List<string> optionBoard2AllowedList = new List<string>() { "Digital and analogic I/O Module", "Output relay module", "None" };

        /// <summary>
        /// A separate instance from chosenReference; changing one does not change the other.
        /// </summary>
        ReferenceInfo referenceInfo = new ReferenceInfo();

        string selectedFamily = string.Empty;

        /// <summary>
        /// Starts as an empty path; BuildLayout does not set it.
        /// </summary>
        private string BinaryConfigurationFilePath = "";

        #region Controls
        /// <summary>
        /// Designer container for components such as toolTip1 that are not child controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CustomPanel pnlFamily;
        private CustomPanel pnlHeaderFamily;
        private Label lblStandard;
        private Label lblMCECompact;
        private CustomPanel pnlMCECompact;
        private Button btnMCECompact;
        private Label lblMCE;
        private CustomPanel pnlMCELH;
        private CustomPanel pnlStdFly;
        private Button btnStd;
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
        private GroupBox grpBox2phase;
        private Label lblVoltage;
        private PictureBox pictureBoxRefMinimize;
        private Label lblReferenceFilter;
        private RadioButton radioBtn3phaseO1;
        private RadioButton radioBtn3phaseO2;
        private RadioButton radioButtonStd;
        private RadioButton radioBtnMCE;
        private Button btnReset;
        private ToolTip toolTip1;
        private Panel pnlSeperator;
        private FlowLayoutPanel flowLayoutPanel3Phase;
        private FlowLayoutPanel flowLayoutPanelVoltage;
        private CustomPanel pnlHeaderReference;
        private Button btnMCELHD;
        private RadioButton radioBtnMCELH;
        private RadioButton radioBtnMCECompact;
        private ComboBox cmbBoxIP;
        private Label lblIP;
        private ComboBox cmbBoxStandard;
        private Label lblCountryStd;
        private RadioButton radioBtn3phaseO3;
        private CustomPanel panelOBMain;
        private Label lblResultReference;
        private Label label1;
        private Label lblpostreference;
        private Label label3;
        private Button btnApply;
        private Panel panel3;
        private Label lblprereference;
        private Label label2;
        /// <summary>
        /// Shape containers from the Visual Basic PowerPacks library, used to draw shapes onto the
        /// panel.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer2;
        private Label label5;
        private Panel panel2;
        private Panel panel1;
        private ComboBox cmbSeries;
        private PictureBox pbResultBox;
        private Label lblUpdateResult;
        private ComboBox cmbCStandard;
        private CheckBox cb12pulse;
        private CheckBox cb6option;
        private CustomPanel customPanel1;
        private GroupBox groupBox1;
        private Label label9;
        private TextBox txtSerialNo;
        private Button button2;
        private Button button1;
        private Label label8;
        private Label label7;
        private Label lblCard2;
        private Label lblCard1;
        private Button button3;
        private Button button4;
        private CheckBox cbSerialno;
        private CustomPanel customPanel2;
        private PictureBox pictureBox1;
        private Label label4;
        private CustomPanel brickSelectionPanel;
        private PictureBox pictureBox3;
        private CustomPanel customPanel3;
        private PictureBox pictureBox2;
        private Label label6;
        /// <summary>
        /// Six rectangle and six inverter picture boxes, each pair of sets sized to six slots.
        /// </summary>
        private Label lblRecNumber;
        private PictureBox picRect6;
        private PictureBox picRect5;
        private PictureBox picRect4;
        private PictureBox picRect3;
        private PictureBox picRect2;
        private PictureBox picRect1;
        private PictureBox picInv6;
        private PictureBox picInv5;
        private PictureBox picInv4;
        private PictureBox picInv3;
        private PictureBox picInv2;
        private PictureBox picInv1;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private Panel panel6;
        private Panel panel5;
        private Panel panel4;
        private Panel panel10;
        private Panel panel11;
        private Label label14;
        private Label lblRectText;
        private Label lblInvNumber;
        /// <summary>
        /// Check box, error label and count labels belonging to the brick selection section that
        /// BuildLayout collapses to the height of customPanel3.
        /// </summary>
        private CheckBox cbBrickSelection;
        private Label label10;
        private Label lblbrickError;
        private RadioButton rbMultiDrive;
        private Label lblMultiDrive;
        private CustomPanel pnlMultiDrive;
        private Button btnMultiDrive;
        private RadioButton radioBtn3phaseO4;
        private RadioButton radioBtn3phaseO5;
        private RadioButton radioBtn3phaseO6;
        private RadioButton radioBtnAPMStandard;
        private Label lblAPMStandard;
        private CustomPanel pnlAPMStandard;
        private Button btnAPMStandard;
        private RadioButton rbAPMLowHarmonic;
        private Label lblAPMLowHarmonic;
        private CustomPanel pnlAPMLowHarmonic;
        private Button btnAPMLowHarmonic;
        private RadioButton radioButtonFSP;
        private Label lblFSP;
        private CustomPanel pnlFSP;
        private Button btnFSP;
        private Label lblAVLLH;
        private RadioButton radioBtnAVLLH;
        private CustomPanel pnlAVLLH;
        private Button btnAVLLH;
        private RadioButton radioBtnLHD;
        private Label lblLHD;
        private CustomPanel pnlLHD;
        private Button btnIP55;
        private CheckBox chkBxSFE1;
        #endregion

        /// <summary>
        /// Sizes captured in BuildLayout before any section is collapsed, so a section's full
        /// height can be restored later; reading them before BuildLayout yields Size.Empty.
        /// </summary>
        private Size ReferenceSectionOriginalSize { get; set; }
        private Size SerialNumberOriginalSize { get; set; }
        private Size PortOriginalSize { get; set; }
        private Size OptionBoardSectionOriginalSize { get; set; }

        /// <summary>
        /// InitializeComponent creates and lays out the controls declared above; every control
        /// field is null until it runs.
        /// </summary>
        public CommonTopologyPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ManualResetEvent starts non-signaled, so any WaitOne on it blocks until Set is called.
        /// </summary>
        private SelectedReferenceData _lastSelectedData = new SelectedReferenceData();
        private ManualResetEvent referenceUpdateComplete = new ManualResetEvent(false);

        /// <summary>
        /// Runs its body only while isBuildLayout is false; a repeated call before DestroyLayout
        /// returns without touching the controls.
        /// </summary>
        public override void BuildLayout(string context)
        {

            if(false == isBuildLayout)
            {
                // The flag is raised before base.BuildLayout, so a call that re-enters during the
                // base build is already blocked.
                this.isBuildLayout = true;
                base.BuildLayout(context);

                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // A fresh filter utility is created on each build cycle, replacing any instance
                // from an earlier one.
                referenceFilterUtility = new ReferenceFilterUtility();

                if (null != neraTopologyHmiPresenter)
                {
                    // The filtering-content request is sent with a null payload before any value
                    // is read back.
                    neraTopologyHmiPresenter.SendSetInfoRequest(REFERENCE_FILTERING_CONTENT, null);
                    // The answer must be a boxed bool; a null answer or one of another type makes
                    // this unboxing cast throw, and the same holds for IsExpertLevel below.
                    isOnline = (bool)neraTopologyHmiPresenter.SendGetInfoRequest("ONLINE_STATUS");

                    object referenceValue = neraTopologyHmiPresenter.SendGetInfoRequest(DRIVE_REFERENCE_VALUE);
                    isExpertLevel = (bool)neraTopologyHmiPresenter.SendGetInfoRequest("IsExpertLevel");
                    // The as-cast yields null for a non-array answer; only an array of exactly two
                    // strings is used, and an empty or null entry leaves that card label
                    // unchanged, so an answer of two strings whose second is empty updates
                    // lblCard1 alone.
                    string[] brickArray = neraTopologyHmiPresenter.SendGetInfoRequest(GET_SERIAL_NO) as string[];
                    if (brickArray != null && brickArray.Length == 2)
                    {
                        if (!string.IsNullOrEmpty(brickArray[0]))
                        {
                            lblCard1.Text = brickArray[0];
                        }
                        if (!string.IsNullOrEmpty(brickArray[1]))
                        {
                            lblCard2.Text = brickArray[1];
                        }
                    }
                    // Only a string reference is shown; null or any other type leaves both labels
                    // as they were. The same text goes to the before and the result label.
                    if (referenceValue is string)
                    {
                        lblprereference.Text = referenceValue.ToString();
                        lblResultReference.Text = referenceValue.ToString();
                    }
                }

                // Defaults run whether or not a presenter exists; setting SelectedIndex to 0 needs
                // cmbCStandard to hold at least one item, or it throws
                // ArgumentOutOfRangeException.
                cmbCStandard.SelectedIndex = 0;
                rdBtnKW.Checked = true;
                // Apply stays disabled here and the post-change reference shows a placeholder
                // pattern until other code changes them.
                btnApply.Enabled = false;
                lblpostreference.Text = "ATV *** ** ***";

                // All four sizes must be recorded before the two resizes below, otherwise the
                // collapsed heights would be stored as the originals.
                OptionBoardSectionOriginalSize = this.panelOBMain.Size;
                ReferenceSectionOriginalSize = this.pnlReference.Size;
                SerialNumberOriginalSize = this.customPanel1.Size;
                PortOriginalSize = this.brickSelectionPanel.Size;
                // Keeps the full width but shrinks the section to customPanel2's height; the down
                // arrow marks it as collapsed. The reference and option-board sections are
                // recorded but left at full size.
                customPanel1.Size = new Size(SerialNumberOriginalSize.Width, customPanel2.Height);
                pictureBox1.Image = Properties.Resources.Down_Arrow;
                // Same collapse for the brick selection section, down to the height of
                // customPanel3.
                this.brickSelectionPanel.Size = new Size(PortOriginalSize.Width, customPanel3.Height);
                pictureBox2.Image = Properties.Resources.Down_Arrow;

                stopwatch.Stop();

            }

        }

        /// <summary>
        /// Clearing the flag lets the next BuildLayout run its whole body again.
        /// </summary>
        public override void DestroyLayout()
        {
            this.isBuildLayout = false;
            base.DestroyLayout();
        }

        #region UpdatePanel

        /// <summary>
        /// Leaves only the standard family choice: every other family option, the single-phase
        /// group, the IP and country-standard pickers and the unit radio buttons are hidden, and kW
        /// is forced. radioBtn3phaseO2 only has Enabled set to false; its visibility is left as it
        /// was.
        /// </summary>
        private void UpdatePanelForAFE()
        {
            lblFSP.Visible = false;
            pnlFSP.Visible = false;
            this.lblMCE.Visible = false;
            this.lblMultiDrive.Visible = false;
            this.rbMultiDrive.Visible = false;
            this.btnMultiDrive.Visible = false;
            this.pnlMultiDrive.Visible = false;
            this.lblMCECompact.Visible = false;
            lblAPMStandard.Visible = false;
            this.radioButtonFSP.Visible = false;
            this.pnlMCELH.Visible = false;
            this.radioBtnMCELH.Visible = false;
            this.radioBtnAPMStandard.Visible = false;
            this.radioBtnMCECompact.Visible = false;
            this.pnlMCECompact.Visible = false;
            this.pnlAPMStandard.Visible = false;
            this.grpBox2phase.Visible = false;
            radioBtn3phaseO3.Visible = false;
            radioBtn3phaseO1.Visible = false;
            radioBtn3phaseO2.Enabled = false;
            radioBtn3phaseO4.Visible = false;
            radioBtn3phaseO5.Visible = false;
            radioBtn3phaseO6.Visible = false;
            this.lblAPMLowHarmonic.Visible = false;
            this.pnlAPMLowHarmonic.Visible = false;
            this.rbAPMLowHarmonic.Visible = false;
            this.btnAPMLowHarmonic.Visible = false;
            this.lblIP.Visible = false;
            this.cmbBoxIP.Visible = false;
            this.lblCountryStd.Visible = false;
            this.cmbCStandard.Visible = false;
            this.rdBtnHP.Visible = false;
            this.rdBtnKW.Visible = false;
            rdBtnKW.Checked = true;
            // Caption and image of the standard choice are the only parts that differ from
            // UpdatePanelForBUO.
            this.lblStandard.Text = Properties.Resources.Message_AFEStandard;
            this.btnStd.BackgroundImage = Properties.Resources.AFE_64x64;
            this.lblAVLLH.Visible = false;
            this.pnlAVLLH.Visible = false;
            this.radioBtnAVLLH.Visible = false;
            this.btnAVLLH.Visible = false;

            this.chkBxSFE1.Visible = false;
        }

        /// <summary>
        /// Applies the same hide and disable set as UpdatePanelForAFE, with its own caption and
        /// image for the standard choice.
        /// </summary>
        private void UpdatePanelForBUO()
        {
            lblFSP.Visible = false;
            pnlFSP.Visible = false;
            this.lblMCE.Visible = false;
            this.lblAPMStandard.Visible = false;
            this.lblMultiDrive.Visible = false;
            this.rbMultiDrive.Visible = false;
            this.radioBtnAPMStandard.Visible = false;
            this.btnMultiDrive.Visible = false;
            this.pnlMultiDrive.Visible = false;
            this.pnlAPMStandard.Visible = false;
            this.lblMCECompact.Visible = false;
            this.radioButtonFSP.Visible = false;
            this.pnlMCELH.Visible = false;
            this.radioBtnMCELH.Visible = false;
            this.radioBtnMCECompact.Visible = false;
            this.pnlMCECompact.Visible = false;
            this.grpBox2phase.Visible = false;
            radioBtn3phaseO3.Visible = false;
            radioBtn3phaseO1.Visible = false;
            radioBtn3phaseO2.Enabled = false;
            radioBtn3phaseO4.Visible = false;
            radioBtn3phaseO5.Visible = false;
            radioBtn3phaseO6.Visible = false;
            this.lblAPMLowHarmonic.Visible = false;
            this.pnlAPMLowHarmonic.Visible = false;
            this.rbAPMLowHarmonic.Visible = false;
            this.btnAPMLowHarmonic.Visible = false;
            this.lblIP.Visible = false;
            this.cmbBoxIP.Visible = false;
            this.lblCountryStd.Visible = false;
            this.cmbCStandard.Visible = false;
            this.rdBtnHP.Visible = false;
            this.rdBtnKW.Visible = false;
            rdBtnKW.Checked = true;
            this.lblStandard.Text = Properties.Resources.Message_BUOStandard;
            this.btnStd.BackgroundImage = Properties.Resources.BUO;
            this.lblAVLLH.Visible = false;
            this.pnlAVLLH.Visible = false;
            this.radioBtnAVLLH.Visible = false;
            this.btnAVLLH.Visible = false;

            this.chkBxSFE1.Visible = false;
        }

        /// <summary>
        /// Besides the standard choice, only the AVL low-harmonic option is shown. Three-phase
        /// options O1, O3, O4 and O5 are visible, O2 is enabled and O6 is hidden; the country
        /// standard picker is visible but IP is hidden.
        /// </summary>
        private void UpdatePanelForAVL()
        {
            this.lblStandard.Text = Properties.Resources.Message_AVLStandard;
            this.btnStd.BackgroundImage = Properties.Resources.DriveSystems;
            this.lblAVLLH.Visible = true;
            this.pnlAVLLH.Visible = true;
            this.radioBtnAVLLH.Visible = true;
            this.btnAVLLH.Visible = true;

            lblFSP.Visible = false;
            this.lblMCE.Visible = false;
            this.lblMultiDrive.Visible = false;
            this.lblAPMStandard.Visible = false;
            this.lblMCECompact.Visible = false;
            this.lblAPMLowHarmonic.Visible = false;
            this.pnlMultiDrive.Visible = false;
            this.pnlMCECompact.Visible = false;
            this.pnlFSP.Visible = false;
            this.pnlAPMStandard.Visible = false;
            this.pnlMCELH.Visible = false;
            this.pnlAPMLowHarmonic.Visible = false;
            this.rbMultiDrive.Visible = false;
            this.radioButtonFSP.Visible = false;
            this.radioBtnMCELH.Visible = false;
            this.radioBtnMCECompact.Visible = false;
            this.radioBtnAPMStandard.Visible = false;
            this.rbAPMLowHarmonic.Visible = false;
            radioBtn3phaseO3.Visible = true;
            radioBtn3phaseO1.Visible = true;
            radioBtn3phaseO2.Enabled = true;
            radioBtn3phaseO4.Visible = true;
            radioBtn3phaseO5.Visible = true;
            radioBtn3phaseO6.Visible = false;
            this.grpBox2phase.Visible = false;
            this.btnMultiDrive.Visible = false;
            this.btnAPMLowHarmonic.Visible = false;
            this.lblIP.Visible = false;
            this.cmbBoxIP.Visible = false;
            this.lblCountryStd.Visible = true;
            this.cmbCStandard.Visible = true;
            // Units are hidden yet kW is still checked, so any value read from the unit radio
            // buttons stays kW for this family; rdBtnHP.Enabled is not touched here.
            this.rdBtnHP.Visible = false;
            this.rdBtnKW.Visible = false;
            rdBtnKW.Checked = true;

            // The only UpdatePanelFor* method that shows chkBxSFE1; every other one hides it.
            this.chkBxSFE1.Visible = true;
        }

        /// <summary>
        /// Shows two family choices, standard and FSP, each captioned with its size range. Voltage,
        /// IP and country standard choices are hidden, and both units are visible and enabled with
        /// kW preselected.
        /// </summary>
        private void UpdatePanelForOPAL()
        {
            lblFSP.Visible = true;
            pnlFSP.Visible = true;
            this.lblMCE.Visible = false;
            this.lblAPMStandard.Visible = false;
            this.lblMultiDrive.Visible = false;
            this.rbMultiDrive.Visible = false;
            this.btnMultiDrive.Visible = false;
            this.pnlMultiDrive.Visible = false;
            this.pnlAPMStandard.Visible = false;
            this.lblMCECompact.Visible = false;
            this.radioBtnAPMStandard.Visible = false;
            this.lblAPMLowHarmonic.Visible = false;
            this.pnlAPMLowHarmonic.Visible = false;
            this.rbAPMLowHarmonic.Visible = false;
            this.btnAPMLowHarmonic.Visible = false;
            this.radioButtonFSP.Visible = true;
            this.pnlMCELH.Visible = false;
            this.radioBtnMCELH.Visible = false;
            this.radioBtnMCECompact.Visible = false;
            this.pnlMCECompact.Visible = false;
            this.grpBox2phase.Visible = false;
            radioBtn3phaseO3.Visible = false;
            radioBtn3phaseO1.Visible = false;
            radioBtn3phaseO2.Enabled = false;
            radioBtn3phaseO4.Visible = false;
            radioBtn3phaseO5.Visible = false;
            radioBtn3phaseO6.Visible = false;
            this.lblIP.Visible = false;
            this.cmbBoxIP.Visible = false;
            this.lblCountryStd.Visible = false;
            this.cmbCStandard.Visible = false;
            this.rdBtnHP.Visible = true;
            this.rdBtnHP.Enabled = true;
            this.rdBtnKW.Visible = true;
            this.rdBtnKW.Enabled = true;
            rdBtnKW.Checked = true;
            this.lblStandard.Text = Properties.Resources.Message_OpalSize1_3;
            // UpdatePanelForNera and UpdatePanelForFortis show lblFSP and btnFSP without setting
            // their text or image, so the caption and image assigned here stay on those controls
            // after switching to either of them.
            this.lblFSP.Text = Properties.Resources.Message_OpalSize4_5;
            this.btnStd.BackgroundImage = Properties.Resources.ATV340;
            this.btnFSP.BackgroundImage = Properties.Resources.Topology;
            this.lblAVLLH.Visible = false;
            this.pnlAVLLH.Visible = false;
            this.radioBtnAVLLH.Visible = false;
            this.btnAVLLH.Visible = false;

            this.chkBxSFE1.Visible = false;
        }

        /// <summary>
        /// Mirrors UpdatePanelForOPAL's hidden set but also hides FSP. lblIP and cmbBoxIP are not
        /// set here, so they keep whatever visibility the previous call left.
        /// </summary>
        private void UpdatePanelForBeidou()
        {
            lblFSP.Visible = false;
            pnlFSP.Visible = false;
            this.lblMCE.Visible = false;
            this.lblAPMStandard.Visible = false;
            this.lblMultiDrive.Visible = false;
            this.rbMultiDrive.Visible = false;
            this.radioBtnAPMStandard.Visible = false;
            this.btnMultiDrive.Visible = false;
            this.pnlMultiDrive.Visible = false;
            this.lblMCECompact.Visible = false;
            this.radioButtonFSP.Visible = false;
            this.pnlMCELH.Visible = false;
            this.pnlAPMStandard.Visible = false;
            this.radioBtnMCELH.Visible = false;
            this.radioBtnMCECompact.Visible = false;
            this.pnlMCECompact.Visible = false;
            this.grpBox2phase.Visible = false;
            radioBtn3phaseO3.Visible = false;
            radioBtn3phaseO1.Visible = false;
            radioBtn3phaseO2.Enabled = false;
            radioBtn3phaseO4.Visible = false;
            radioBtn3phaseO5.Visible = false;
            radioBtn3phaseO6.Visible = false;
            this.lblCountryStd.Visible = false;
            this.lblAPMLowHarmonic.Visible = false;
            this.pnlAPMLowHarmonic.Visible = false;
            this.rbAPMLowHarmonic.Visible = false;
            this.btnAPMLowHarmonic.Visible = false;
            this.cmbCStandard.Visible = false;
            // Both units are shown and enabled, but neither is checked here, so the unit selected
            // before this call stays selected.
            this.rdBtnHP.Visible = true;
            this.rdBtnHP.Enabled = true;
            this.rdBtnKW.Visible = true;
            this.rdBtnKW.Enabled = true;
            this.lblStandard.Text = Properties.Resources.Message_BeidouStandard;
            this.btnStd.BackgroundImage = Properties.Resources.Topology;
            this.lblAVLLH.Visible = false;
            this.pnlAVLLH.Visible = false;
            this.radioBtnAVLLH.Visible = false;
            this.btnAVLLH.Visible = false;

            this.chkBxSFE1.Visible = false;
        }

        /// <summary>
        /// Shows every family option except multi-drive and AVL low-harmonic, all three-phase
        /// options plus the single-phase group, and the IP, country standard and unit pickers. No
        /// unit is checked here, so the earlier selection is kept.
        /// </summary>
        private void UpdatePanelForNera()
        {
            this.lblMultiDrive.Visible = false;
            this.rbMultiDrive.Visible = false;
            this.btnMultiDrive.Visible = false;
            this.pnlMultiDrive.Visible = false;
            this.pnlAPMStandard.Visible = true;
            this.btnAPMStandard.Visible = true;

            this.lblFSP.Visible = true;
            pnlFSP.Visible = true;
            this.lblMCE.Visible = true;
            pnlMCELH.Visible = true;
            this.lblAPMStandard.Visible = true;
            this.lblMCECompact.Visible = true;
            pnlMCECompact.Visible = true;
            this.radioButtonFSP.Visible = true;
            this.radioBtnMCELH.Visible = true;
            this.radioBtnMCECompact.Visible = true;
            this.radioBtnAPMStandard.Visible = true;
            this.lblAPMLowHarmonic.Visible = true;
            this.pnlAPMLowHarmonic.Visible = true;
            this.rbAPMLowHarmonic.Visible = true;
            this.btnAPMLowHarmonic.Visible = true;
            this.grpBox2phase.Visible = true;
            this.radioBtn3phaseO3.Visible = true;
            radioBtn3phaseO1.Visible = true;
            radioBtn3phaseO2.Enabled = true;
            radioBtn3phaseO4.Visible = true;
            radioBtn3phaseO5.Visible = true;
            radioBtn3phaseO6.Visible = true;
            this.lblIP.Visible = true;
            this.cmbBoxIP.Visible = true;
            this.lblCountryStd.Visible = true;
            this.cmbCStandard.Visible = true;
            this.rdBtnHP.Visible = true;
            this.rdBtnHP.Enabled = true;
            this.rdBtnKW.Visible = true;
            this.rdBtnKW.Enabled = true;
            // The compact and low-harmonic captions are set per family because
            // UpdatePanelForFortis writes different texts into the same labels.
            this.lblStandard.Text = Properties.Resources.Message_NeraStandard;
            this.lblMCECompact.Text = Properties.Resources.Message_NeraCompact;
            this.lblMCE.Text = Properties.Resources.Message_NeraLH;
            this.btnStd.BackgroundImage = Properties.Resources.Topology;
            this.lblAVLLH.Visible = false;
            this.pnlAVLLH.Visible = false;
            this.radioBtnAVLLH.Visible = false;
            this.btnAVLLH.Visible = false;

            this.chkBxSFE1.Visible = false;
        }

        /// <summary>
        /// Same option set as UpdatePanelForNera plus the multi-drive choice, which only this
        /// method makes visible.
        /// </summary>
        private void UpdatePanelForFortis()
        {
            lblFSP.Visible = true;
            pnlFSP.Visible = true;
            this.lblMCE.Visible = true;
            this.lblMCECompact.Visible = true;
            this.lblAPMStandard.Visible = true;
            this.pnlAPMStandard.Visible = true;
            this.btnAPMStandard.Visible = true;
            this.radioButtonFSP.Visible = true;
            this.radioBtnAPMStandard.Visible = true;
            this.lblAPMLowHarmonic.Visible = true;
            this.pnlAPMLowHarmonic.Visible = true;
            this.rbAPMLowHarmonic.Visible = true;
            this.btnAPMLowHarmonic.Visible = true;
            this.pnlMCELH.Visible = true;
            this.radioBtnMCELH.Visible = true;
            this.radioBtnMCECompact.Visible = true;
            this.pnlMCECompact.Visible = true;
            this.grpBox2phase.Visible = true;
            radioBtn3phaseO3.Visible = true;
            radioBtn3phaseO1.Visible = true;
            radioBtn3phaseO2.Enabled = true;
            radioBtn3phaseO4.Visible = true;
            radioBtn3phaseO5.Visible = true;
            radioBtn3phaseO6.Visible = true;
            this.lblIP.Visible = true;
            this.cmbBoxIP.Visible = true;
            this.lblCountryStd.Visible = true;
            this.cmbCStandard.Visible = true;
            this.rdBtnHP.Visible = true;
            this.rdBtnHP.Enabled = true;
            this.rdBtnKW.Visible = true;
            this.rdBtnKW.Enabled = true;
            this.lblMultiDrive.Visible = true;
            this.rbMultiDrive.Visible = true;
            this.btnMultiDrive.Visible = true;
            this.pnlMultiDrive.Visible = true;
            // Reuses the Nera standard caption; only the compact and low-harmonic captions differ
            // from UpdatePanelForNera.
            this.lblStandard.Text = Properties.Resources.Message_NeraStandard;
            this.lblMCECompact.Text = Properties.Resources.Message_FortisCompact;
            this.lblMCE.Text = Properties.Resources.Message_FortisLH;
            this.btnStd.BackgroundImage = Properties.Resources.Topology;
            this.lblAVLLH.Visible = false;
            this.pnlAVLLH.Visible = false;
            this.radioBtnAVLLH.Visible = false;
            this.btnAVLLH.Visible = false;

            this.chkBxSFE1.Visible = false;
        }
        #endregion
    }
}

/*
 * Displays live safety-module status for an ISM device in a WinForms panel. It has an error and
 * safety-function section, a module-status section with a connector pin layout and input and
 * output lists, and a slide-out machine-operating-mode view. A cached presenter supplies the data,
 * and BuildLayout runs PopulateISMDisplaySections once; that method pulls the input, output and
 * function dictionaries and pushes them through write-only trigger properties. Each trigger finds
 * its target child control by designer name, applies the values, stores them, and publishes to
 * DisplayProperties a bitmap drawn from an offscreen copy. Updates that arrive off the UI thread
 * are re-posted with BeginInvoke, and SynchronizedStateChanged downgrades the indicators when the
 * connection drops.
 */
namespace CommonSafetyPanel.Display
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using GUILibraryInterfaces.UIPresenter;

    using CommonDtmPanels.Common;
    using CommonSafetyPanel.Properties;

    using CommonSafetyControls;
    using System.Drawing;
    using CommonSafetyControls.src;

    using CommonDtmShared;
    using CommonDtmShared.SafetyModule;
    using CommonSafetyPanel.Display.ISM;

    /// <summary>
    /// Colours follow the legend built in InitializeComponent. Orange (228, 127, 0) means assigned,
    /// green (50, 173, 60) means assigned and active, and white with a single border means not
    /// assigned. The members hmiPresenter, isOnline and DisplayProperties are used here but are not
    /// declared in this class.
    /// </summary>
    public class SafetyDisplayISMPanel : SketchViewCommonPanel
    {
        /// <summary>
        /// Font and brush used by OnButtonPaint. Both are replaced on every paint and set to null
        /// by DestroyLayout.
        /// </summary>
        private Font btnFontObj;
        private Brush btnBrushObj;
        /// <summary>
        /// Guards BuildLayout so the presenter queries run at most once per instance. Nothing in
        /// this class resets it.
        /// </summary>
        private bool _layoutBuilt;

        /// <summary>
        /// These hold the last values passed to the pin-layout, input and output triggers. The
        /// Get*Layout methods replay them into the offscreen copies whenever a report bitmap is
        /// drawn. For that reason each setter stores its value before it assigns the image, because
        /// the assignment renders at once from the stored value.
        /// </summary>
        private object tempPinLayoutValue;
        private object tempInputLayoutValue;
        private object tempOutputLayoutValue;
        private object tempSafetyInputLayoutValue;

        /// <summary>
        /// Designer components container, disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Holds the six function indicators. UpdateSafetyFunctions and
        /// UpdateSafetyAssignmentsControlOffline walk its direct children, so an indicator moved
        /// out of it stops updating.
        /// </summary>
        private Panel pnlErrorSafetyFunc;
        private SafetyAssignmentControl ss1safetyAssignmentControl;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private CurvedPanelControl curvedPanelControl2;
        private Label lblErrorDescription;
        private PictureBox pictureBox1;
        private customSplitContainer customSplitContainer1;
        private SafetyAssignmentControl gdlsafetyAssignmentControl;
        private SafetyAssignmentControl slssafetyAssignmentControl;
        private SafetyAssignmentControl smssafetyAssignmentControl;
        private SafetyAssignmentControl ss2safetyAssignmentControl;
        private SafetyAssignmentControl sbcsafetyAssignmentControl;
        /// <summary>
        /// Search root for GetISMPinLayoutControl and GetISMIOControl. Only its direct children are
        /// found, so the pin layout, input list and output list must stay directly inside it.
        /// </summary>
        private Panel pnlSafetyModuleStatus;
        private customSplitContainer customSplitContainer2;
        private ISM_SafetyInputs isM_SafetyInputs1;
        private ISM_SafetyOutputs isM_SafetyOutputs1;
        /// <summary>
        /// These four controls form the legend: Supply Terminals in grey, Assigned and Active in
        /// green, Assigned in orange and Not Assigned in white with a border. Their colours are the
        /// same values the update code writes to the live indicators.
        /// </summary>
        private SafetyAssignmentControl safetyAssignmentControl3;
        private SafetyAssignmentControl safetyAssignmentControl1;
        private SafetyAssignmentControl ioAssigned;
        private SafetyAssignmentControl safetyAssignmentControl2;
        private SafetyDisplayISM_PinLayout safetyDisplayISM_PinLayout1;
        private Button btnDisplayErrorMessage;
        private Button btnExpandCollapseStateDiagram;
        /// <summary>
        /// Overlay holding the operating-mode view. The click, close and leave handlers keep its
        /// Visible flag in step with the expand button's text.
        /// </summary>
        private Panel pnlSafetyDiagramImage;
        private Button btnCloseSafetyDiagram;
        /// <summary>
        /// Receives the live input LED states from UpdateSafetyDioStatus and is cleared when
        /// offline. machineOperatingMode1 keeps the designer values set in InitializeComponent.
        /// </summary>
        private MachineOperatingMode machineOperatingMode2;
        private MachineOperatingMode machineOperatingMode1;
        private customSplitContainer customSplitContainer3;

        /// <summary>
        /// Input assignments for ISM is in SI1 to SI4 in ISM device (Safety Tab)
        /// </summary>
        IDictionary<string, string[]> safetyInputInfo = new Dictionary<string, string[]>();

        /// <summary>
        /// To store output information for the Safety Module
        /// </summary>
        IDictionary<string, string[]> safetyOutputInfo = new Dictionary<string, string[]>();

        /// <summary>
        /// Holds the Safety fucntion details
        /// </summary>
        IDictionary<string, ParametersManager.Valorizations.Parameters.IParameter> SafetyFunctions = new Dictionary<string, ParametersManager.Valorizations.Parameters.IParameter>();

        /// <summary>
        /// Offscreen copies used only to render report bitmaps. They are not added to any control
        /// collection here, so drawing them never changes the visible controls. Their size is
        /// whatever they have after construction, not the on-screen layout.
        /// </summary>
        private SafetyDisplayISM_PinLayout tempUserControl = new SafetyDisplayISM_PinLayout();
        private ISM_SafetyInputs tempISM_SafetyInputs = new ISM_SafetyInputs();
        private ISM_SafetyOutputs tempISM_SafetyOutputs = new ISM_SafetyOutputs();

        /// <summary>
        /// Only builds the designer controls. No data is requested until a presenter exists and
        /// BuildLayout runs.
        /// </summary>
        public SafetyDisplayISMPanel()
        {
            InitializeComponent();
        }

        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created lazily and cached, so later ids are ignored once the first
            // presenter exists.
            if (this.hmiPresenter == null)
            {
                // The new presenter receives this panel instance along with the id.
                this.hmiPresenter = new SafetyDisplayISMPanelHmiPresenter(id, this);
            }

            return this.hmiPresenter;
        }
        /// <summary>
        /// This returns the cached presenter whatever the id, and null before CreateHMIPresenter
        /// has run.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter GetHMIPresenter(string id)
        {
            return this.hmiPresenter;
        }

        /// <summary>
        /// Update Safety Error/Status description
        /// </summary>
        public string SafetyErrorStatus
        {
            // lblErrorDescription has AutoEllipsis set, so long error text is cut with an ellipsis
            // instead of wrapping. There is no getter, so the text cannot be read back through
            // this property.
            set { lblErrorDescription.Text = value; }
        }

        /// <summary>
        /// Updates the Machine Operating Mode status leds
        /// </summary>
        public IList<bool> MachineOperatingModeStatus
        {
            // Write-only. UpdateSafetyDioStatus re-posts a list that comes from another thread to
            // the UI thread.
            set { UpdateSafetyDioStatus(value); }
        }

        #region Private Methods

        /// <summary>
        /// The lookup is by control Name and covers only direct children of pnlSafetyModuleStatus;
        /// it returns null when no control has that name.
        /// </summary>
        private object GetISMPinLayoutControl(string controlName)
        {
            // WinForms matches control keys by Name without regard to case, and the indexer
            // returns the first match. If two children share a name, the second cannot be reached.
            if (pnlSafetyModuleStatus.Controls.ContainsKey(controlName))
            {
                return pnlSafetyModuleStatus.Controls[controlName];
            }
            return null;
        }
        private object GetISMSafetyFunctionControls(string controlName)
        {
            if (this.Controls.ContainsKey("pnlErrorSafetyFunc"))
            {
                return this.Controls[controlName];
            }
            return null;
        }

        public override void BuildLayout(string context)
        {
            // The sections are filled once per panel instance and only after a presenter exists.
            // Later calls to BuildLayout are ignored until the panel is recreated.
            if (this.hmiPresenter != null && !_layoutBuilt)
            {
                // The section data is pushed before the base layout runs.
                PopulateISMDisplaySections();
                base.BuildLayout(context);
                // The flag is set last. If PopulateISMDisplaySections or the base layout throws, a
                // later BuildLayout call tries again.
                _layoutBuilt = true;
            }
        }

        /// <summary>
        /// The order matters. Inputs are fetched and applied before outputs, and the safety
        /// function status reuses the input dictionary, so it needs safetyInputInfo filled first.
        /// Each presenter action receives the current dictionary and replaces it with the result; a
        /// result of another type turns the field into null.
        /// </summary>
        private void PopulateISMDisplaySections()
        {
            //Getting information to Update the Safety functions section
            hmiPresenter.SendGetInfoRequest("SafetyFunctionsList");

            //Updating the pin layout assignments
            safetyInputInfo = hmiPresenter.SendPerformActionRequest("SetSafetyMonitoringInputParameters", safetyInputInfo) as Dictionary<string, string[]>;
            // The same input dictionary feeds both the pin layout and the input list. The output
            // dictionary is assigned to UpdatePinLayoutAssignments afterwards and replaces
            // tempPinLayoutValue, so the stored pin-layout value ends up being the output
            // dictionary.
            UpdatePinLayoutAssignments = safetyInputInfo;
            UpdateInputAssignments = safetyInputInfo;

            // A null dictionary passes through the setters without effect. Each update method
            // casts it, gets null, and leaves its controls unchanged.
            safetyOutputInfo = hmiPresenter.SendPerformActionRequest("SetSafetyMonitoringOutputParameters", safetyOutputInfo) as Dictionary<string, string[]>;
            UpdatePinLayoutAssignments = safetyOutputInfo;
            UpdateOutputAssignments = safetyOutputInfo;

            //Safety Function Status Updation
            UpdateSafetyFunctionStatus = safetyInputInfo;

            // SMS Function Status Updation
            UpdateSMSFunctionStatus = hmiPresenter.SendGetInfoRequest("SetSMSFunctionStatus") as Dictionary<string, string[]>;

            // GetInfo("IsOnline") must return a bool, because the unboxing cast throws on null or
            // any other type. The active error is fetched only while online, so offline the label
            // keeps its current text.
            isOnline = (bool)((HMIPresenter)this.hmiPresenter).GetInfo("IsOnline");
            if (isOnline)
            {
                // A result that is not a string becomes null, which a Label shows as empty text.
                SafetyErrorStatus = ((HMIPresenter)this.hmiPresenter).GetInfo("GetActiveError") as string;
            }
            // Matches what SynchronizedStateChanged does on each later connection change.
            btnDisplayErrorMessage.Enabled = isOnline;
        }          
        /// <summary>
        /// Adding pin layout updations method here
        /// </summary>
        public object UpdatePinLayoutAssignments
        {
            // The getter always returns null; these properties act as write-only update triggers.
            get { return null; }
            internal set
            {
                //Getting the pin layout control
                object pinlayout = GetISMPinLayoutControl("safetyDisplayISM_PinLayout1");
                // The assignment is applied and stored for image rendering only when the live pin
                // layout control is present. Otherwise the value is discarded.
                if (pinlayout != null)
                {
                    // The value is forwarded first, then stored, and only then is the image
                    // assigned. This order matters because reading GetDisplayPinLayout renders
                    // from tempPinLayoutValue.
                    UpdateSafetyPinLayoutAssignments(pinlayout, value);
                    tempPinLayoutValue = value;
                    // Reading GetDisplayPinLayout draws a new bitmap right away, on whichever
                    // thread ran this setter.
                    DisplayProperties.PinLayoutImage = GetDisplayPinLayout;
                }
            }
        }

        /// <summary>
        /// Each read builds a new bitmap, so every assignment of DisplayProperties.PinLayoutImage
        /// takes a fresh snapshot of the stored value.
        /// </summary>
        private Bitmap GetDisplayPinLayout
        {
            get
            {
                // Delegates to GetPinLayout, so every read costs a full offscreen draw.
                return GetPinLayout();
            }
        }

        /// <summary>
        /// Input-list counterpart of GetDisplayPinLayout, rendering through GetInputLayout.
        /// </summary>
        private Bitmap GetDisplayInputLayout
        {
            get
            {
                return GetInputLayout();
            }
        }

        /// <summary>
        /// Output-list counterpart of GetDisplayPinLayout, rendering through GetOutputLayout.
        /// </summary>
        private Bitmap GetDisplayOutputLayout
        {
            get
            {
                return GetOutputLayout();
            }
        }

        /// <summary>
        /// Renders the pin layout offscreen from the last stored assignment value, so the report
        /// image is built from tempUserControl and never from the visible control. The bitmap is
        /// new on each call and is handed to the caller.
        /// </summary>
        private Bitmap GetPinLayout()
        {
            // Set the values
            UpdateSafetyPinLayoutAssignments(tempUserControl, tempPinLayoutValue);
            // Setup the image
            Bitmap bmp = new Bitmap(tempUserControl.Width, tempUserControl.Height);
            // Draw the data to the bitmap
            tempUserControl.DrawToBitmap(bmp, new Rectangle(0, 0, tempUserControl.Width, tempUserControl.Height));

            // Nothing here disposes the bitmap, so whoever stores it owns it.
            return bmp;
        }

        /// <summary>
        /// Does the same lookup as GetISMPinLayoutControl. Both search only the direct children of
        /// pnlSafetyModuleStatus, by name.
        /// </summary>
        private object GetISMIOControl(string controlName)
        {
            if (pnlSafetyModuleStatus.Controls.ContainsKey(controlName))
            {
                return pnlSafetyModuleStatus.Controls[controlName];
            }
            return null;
        }

        /// <summary>
        /// Write-only trigger for live input states. The value is expected to be a
        /// Dictionary&lt;string, DisplayConfiguredStatus&gt; keyed by channel names such as SI1_A
        /// or SI5.
        /// </summary>
        public object UpdateSafetyMonitoringInputActiveStatus
        {
            get { return null; }
            internal set
            {
                //Getting the safety inputs control
                object safetyInputsAssignments = GetISMIOControl("isM_SafetyInputs1");
                // Live status is applied only when the input list control exists inside
                // pnlSafetyModuleStatus.
                if (safetyInputsAssignments != null)
                {
                    // UpdateMonitoringInputActiveStatus also needs the pin layout inside
                    // pnlSafetyModuleStatus. If the pin layout is missing, no colour changes even
                    // though the value is stored and the image is reassigned.
                    UpdateMonitoringInputActiveStatus(safetyInputsAssignments, value);
                    tempSafetyInputLayoutValue = value;
                    DisplayProperties.SafetyInputLayoutImage = GetDisplayInputLayout;
                }
            }
        }

        /// <summary>
        /// Write-only trigger for live output states, keyed by channel names such as SQ1_A or SQ3.
        /// It follows the same path as the input trigger.
        /// </summary>
        public object UpdateSafetyMonitoringOutputActiveStatus
        {
            get { return null; }
            internal set
            {
                //Getting the safety outputs control
                object safetyOutputsAssignments = GetISMIOControl("isM_SafetyOutputs1");
                if (safetyOutputsAssignments != null)
                {
                    // The output list, the pin layout and a dictionary of the right type are all
                    // needed. If any one is missing, the call changes nothing.
                    UpdateMonitoringOutputActiveStatus(safetyOutputsAssignments, value);
                    tempSafetyInputLayoutValue = value;
                    DisplayProperties.SafetyInputLayoutImage = GetDisplayInputLayout;
                }
            }
        }

        /// <summary>
        /// Draws the offscreen input control at its own size. The bitmap is new on every call.
        /// </summary>
        private Bitmap GetInputLayout()
        {
            // Set the values
            UpdateSafetyInputAssignments(tempISM_SafetyInputs, tempInputLayoutValue);
           
            // Setup the image
            var bmp = new Bitmap(tempISM_SafetyInputs.Width, tempISM_SafetyInputs.Height);

            // Draw the data to the bitmap
            tempISM_SafetyInputs.DrawToBitmap(bmp, new Rectangle(0, 0, tempISM_SafetyInputs.Width, tempISM_SafetyInputs.Height));

            return bmp;
        }

        /// <summary>
        /// The offscreen output control gets the same parse rules as the live one, so an invalid
        /// status name throws here as well.
        /// </summary>
        private Bitmap GetOutputLayout()
        {
            // Set the values
            UpdateSafetyOutputAssignments(tempISM_SafetyOutputs, tempOutputLayoutValue);

            // Setup the image
            var bmp = new Bitmap(tempISM_SafetyOutputs.Width, tempISM_SafetyOutputs.Height);
            
            // Draw the data to the bitmap
            tempISM_SafetyOutputs.DrawToBitmap(bmp, new Rectangle(0, 0, tempISM_SafetyOutputs.Width, tempISM_SafetyOutputs.Height));
            
            return bmp;
        }

        /// <summary>
        /// mapping the values 
        /// </summary>
        public object UpdateInputAssignments
        {
            get { return null; }
            // Set from PopulateISMDisplaySections with the input dictionary returned by the
            // presenter.
            internal set
            {
                //Getting the safety inputs control
                object safetyInputAssignments = GetISMPinLayoutControl("isM_SafetyInputs1");
                // The value is stored so GetInputLayout can redraw the offscreen copy for the
                // report image.
                if (safetyInputAssignments != null)
                {
                    UpdateSafetyInputAssignments(safetyInputAssignments, value);
                    tempInputLayoutValue = value;
                    DisplayProperties.SafetyInputLayoutImage = GetDisplayInputLayout;
                }
            }
        }
               
        private void UpdateMonitoringInputActiveStatus(object getPanel, object value)
        {
            // Calls from a worker thread are re-posted to the UI thread and return at once, so the
            // update happens later and asynchronously. Before the handle exists, the call runs on
            // the calling thread.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                // The posted lambda runs this method again on the UI thread. There InvokeRequired
                // is false, so the update goes ahead.
                this.BeginInvoke(new MethodInvoker(() => { UpdateMonitoringInputActiveStatus(getPanel, value); }));
                return;
            }
            // A value that is not a Dictionary<string, DisplayConfiguredStatus>, or a missing
            // target control, makes the whole call a no-op.
            ISM_SafetyInputs activeInfo = getPanel as ISM_SafetyInputs;

            var infoVal = value as Dictionary<string, DisplayConfiguredStatus>;  
            // The pin layout is looked up here rather than passed in, so callers only supply the
            // list control.
            var isMPinLayout = GetISMPinLayoutControl("safetyDisplayISM_PinLayout1") as SafetyDisplayISM_PinLayout;
            if (activeInfo != null && isMPinLayout != null && infoVal != null)
            {
                // Maps live input channels to connector pins, for example SI4_A to pin 18 and
                // SI4_B to pin 4. The same status is written to both the input list and the pin
                // layout so the two views stay in step. A key that is absent leaves its pin
                // unchanged.
                if (infoVal.ContainsKey("SI4_A"))
                {
                    // The chained assignment writes the status to the pin layout first and then
                    // the same value to the input list.
                    activeInfo.StatusPin18BackColor = isMPinLayout.StatusPin18BackColor = infoVal["SI4_A"];
                }
                if (infoVal.ContainsKey("SI4_B"))
                {
                    activeInfo.StatusPin4BackColor = isMPinLayout.StatusPin4BackColor = infoVal["SI4_B"];
                }
                if (infoVal.ContainsKey("SI3_A"))
                {
                    activeInfo.StatusPin20BackColor = isMPinLayout.StatusPin20BackColor = infoVal["SI3_A"];
                }
                if (infoVal.ContainsKey("SI3_B"))
                {
                    activeInfo.StatusPin6BackColor = isMPinLayout.StatusPin6BackColor = infoVal["SI3_B"];
                }
                if (infoVal.ContainsKey("SI2_A"))
                {
                    activeInfo.StatusPin22BackColor = isMPinLayout.StatusPin22BackColor = infoVal["SI2_A"];
                }
                if (infoVal.ContainsKey("SI2_B"))
                {
                    activeInfo.StatusPin8BackColor = isMPinLayout.StatusPin8BackColor = infoVal["SI2_B"];
                }
                if (infoVal.ContainsKey("SI1_A"))
                {
                    activeInfo.StatusPin24BackColor = isMPinLayout.StatusPin24BackColor = infoVal["SI1_A"];
                }
                if (infoVal.ContainsKey("SI1_B"))
                {
                    activeInfo.StatusPin10BackColor = isMPinLayout.StatusPin10BackColor = infoVal["SI1_B"];
                }
                // SI5, SI7 and SI6 are single-channel inputs with one pin each: 12, 14 and 16.
                if (infoVal.ContainsKey("SI5"))
                {
                    activeInfo.StatusPin12BackColor = isMPinLayout.StatusPin12BackColor = infoVal["SI5"];
                }
                if (infoVal.ContainsKey("SI7"))
                {
                    activeInfo.StatusPin14BackColor = isMPinLayout.StatusPin14BackColor = infoVal["SI7"];
                }
                if (infoVal.ContainsKey("SI6"))
                {
                    activeInfo.StatusPin16BackColor = isMPinLayout.StatusPin16BackColor = infoVal["SI6"];
                }
            }
        }

        private void UpdateMonitoringOutputActiveStatus(object getPanel, object value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateMonitoringOutputActiveStatus(getPanel, value); }));
                return;
            }
            ISM_SafetyOutputs activeInfo = getPanel as ISM_SafetyOutputs;

            var infoVal = value as Dictionary<string, DisplayConfiguredStatus>;
            var isMPinLayout = GetISMPinLayoutControl("safetyDisplayISM_PinLayout1") as SafetyDisplayISM_PinLayout;
            // As for the inputs, the output list, the pin layout and the dictionary must all be
            // present.
            if (activeInfo != null && isMPinLayout != null && infoVal != null)
            {
                // Output channels map to pins as follows: SQ1 A/B to 21/15, SQ2 A/B to 23/17, and
                // SQ3 to 11. Both views receive the same status.
                if (infoVal.ContainsKey("SQ1_A"))
                {
                    // Pins 21 and 15 are the A and B channels of SQ1. A key that is absent leaves
                    // its pin unchanged.
                    activeInfo.StatusPin21BackColor = isMPinLayout.StatusPin21BackColor = infoVal["SQ1_A"];
                }
                if (infoVal.ContainsKey("SQ1_B"))
                {
                    activeInfo.StatusPin15BackColor = isMPinLayout.StatusPin15BackColor = infoVal["SQ1_B"];
                }
                if (infoVal.ContainsKey("SQ2_A"))
                {
                    activeInfo.StatusPin23BackColor = isMPinLayout.StatusPin23BackColor = infoVal["SQ2_A"];
                }
                if (infoVal.ContainsKey("SQ2_B"))
                {
                    activeInfo.StatusPin17BackColor = isMPinLayout.StatusPin17BackColor = infoVal["SQ2_B"];
                }
                if (infoVal.ContainsKey("SQ3"))
                {
                    activeInfo.StatusPin11BackColor = isMPinLayout.StatusPin11BackColor = infoVal["SQ3"];
                }                
            }
        }

        private void UpdateSafetyInputAssignments(object getPanel, object value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateSafetyPinLayoutAssignments(getPanel, value); }));
                return;
            }
        }

        /// <summary>
        /// Updates the Safety Module Status output assignments
        /// </summary>
        public object UpdateOutputAssignments
        {
            get
            {
                return null;
                
            }

            // Set from PopulateISMDisplaySections with the output dictionary. Each value is an
            // array that holds a status name and an assignment text.
            internal set
            {
                //Getting the safety outputs control
                object safetyOutputAssignments = GetISMPinLayoutControl("isM_SafetyOutputs1");
                // The stored value feeds GetOutputLayout, which reparses it into the offscreen
                // output control.
                if (safetyOutputAssignments != null)
                {
                    // Applied to the visible list first and then stored for GetOutputLayout, which
                    // parses the same arrays again for the report image.
                    UpdateSafetyOutputAssignments(safetyOutputAssignments, value);
                    tempOutputLayoutValue = value; 
                    DisplayProperties.SafetyOutputLayoutImage = GetDisplayOutputLayout;
                }
            }
        }
        private void UpdateSafetyOutputAssignments(object getPanel, object value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                // Calls from other threads are re-posted. On the UI thread the parse below runs at
                // once.
                this.BeginInvoke(new MethodInvoker(() => { UpdateSafetyOutputAssignments(getPanel, value); }));
                return;
            }
            // If either cast fails, the call ends without any change.
            ISM_SafetyOutputs info = getPanel as ISM_SafetyOutputs;
            var infoVal = value as Dictionary<string, string[]>;
            if (info != null && infoVal != null)
            {
                // For example, {"Confirmed", "Not Assigned"} sets pin 11 to Confirmed and shows
                // "Not Assigned". Enum.Parse is case-sensitive here, and an array with fewer than
                // two elements throws IndexOutOfRangeException.
                if (infoVal.ContainsKey("SQ3"))
                {
                    // Element 0 of each array must be a DisplayConfiguredStatus member name, or
                    // Enum.Parse throws. Element 1 is the text shown beside the pin.
                    info.StatusPin11BackColor = (DisplayConfiguredStatus)Enum.Parse(typeof(DisplayConfiguredStatus), infoVal["SQ3"][0]);
                    info.SQ3Assignment = infoVal["SQ3"][1];
                }
                if (infoVal.ContainsKey("SQ1"))
                {
                    // One SQ1 status drives both pin 15 and pin 21, whereas the live-status path
                    // sets them separately from SQ1_A and SQ1_B.
                    info.StatusPin15BackColor = (DisplayConfiguredStatus)Enum.Parse(typeof(DisplayConfiguredStatus), infoVal["SQ1"][0]);
                    info.StatusPin21BackColor = (DisplayConfiguredStatus)Enum.Parse(typeof(DisplayConfiguredStatus), infoVal["SQ1"][0]);
                    info.SQ1Assignment = infoVal["SQ1"][1];
                }
                // Here SQ2 is split into A and B, driving pins 23 and 17, each with its own text.
                if (infoVal.ContainsKey("SQ2_A"))
                {
                    info.StatusPin23BackColor = (DisplayConfiguredStatus)Enum.Parse(typeof(DisplayConfiguredStatus), infoVal["SQ2_A"][0]);
                    info.SQ2AAssignment = infoVal["SQ2_A"][1];
                }
                if (infoVal.ContainsKey("SQ2_B"))
                {
                    info.StatusPin17BackColor = (DisplayConfiguredStatus)Enum.Parse(typeof(DisplayConfiguredStatus), infoVal["SQ2_B"][0]);
                    info.SQ2BAssignment = infoVal["SQ2_B"][1];
                }
            }
        }

        private void UpdateSafetyPinLayoutAssignments(object getPanel, object value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateSafetyPinLayoutAssignments(getPanel, value); }));
                return;
            }
        }

        /// <summary>
        /// Update Safety Function Status
        /// </summary>
        public object UpdateSafetyFunctionStatus
        {
            get { return null; }
            // Forwards to UpdateSafetyFunctions, which expects the SI-keyed dictionary that is
            // also used for the input assignments.
            internal set { UpdateSafetyFunctions(value); }
        }

        /// <summary>
        /// Update SMS Function Status
        /// </summary>
        public object UpdateSMSFunctionStatus
        {
            get { return null; }
            // Forwards to UpdateSMSFuncStatus. No value is stored.
            internal set { UpdateSMSFuncStatus(value); }
        }

        private void UpdateSMSFuncStatus(object value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateSMSFuncStatus(value); }));
                return;
            }
            // A null value, or a value of another type, leaves the indicator unchanged.
            var infoVal = value as Dictionary<string, string[]>;
            if (infoVal != null)
            {
                // Every entry overwrites the same control, so the final colour comes from the last
                // entry in the dictionary's enumeration order. An entry whose first element is not
                // "On" shows white.
                foreach (var pair in infoVal)
                {
                    // The match is an exact, case-sensitive comparison with the enum name, so
                    // Confirmed shows white here. A null array or a null first element throws.
                    if (pair.Value[0].Equals(DisplayConfiguredStatus.On.ToString()))
                    {
                        // Orange with no border is the assigned look from the legend.
                        smssafetyAssignmentControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                        smssafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                    }
                    else
                    {
                        smssafetyAssignmentControl.StatusBackColor = Color.White;
                        // White with a single border is the not-assigned look from the legend.
                        smssafetyAssignmentControl.StatusBorderStyle = BorderStyle.FixedSingle;
                    }
                }
            }            
        }
        
        /// <summary>
        /// Update Safety Functions
        /// </summary>
        /// <param name="value"></param>
        private void UpdateSafetyFunctions(object value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateSafetyFunctions(value); }));
                return;
            }
            // Null returns early. The cast below still filters out values of other types.
            if (value != null)
            {
                var infoVal = value as Dictionary<string, string[]>;

                if (infoVal != null)
                {
                    // The switch keys on the designer Name of each child control, so renaming a
                    // control in the designer silently stops its update. The infoVal dictionary
                    // must contain SI1 to SI4 and SI6; a missing key throws KeyNotFoundException,
                    // and the first element of each array is the status name.
                    foreach (var ctls in pnlErrorSafetyFunc.Controls)
                    {
                        // The type test skips labels, the picture box and the other non-indicator
                        // children.
                        if (ctls is SafetyAssignmentControl)
                        {
                            string settings = (ctls as SafetyAssignmentControl).Name;
                            // Only five names have cases. sbcsafetyAssignmentControl has no case
                            // of its own and is set from the ss2 case, so sbc changes only when
                            // ss2 is present in the panel.
                            switch (settings)
                            {
                                // SI1 alone drives this indicator. On shows orange, Off shows
                                // white with a border, Confirmed shows green, and any other text
                                // leaves the indicator unchanged.
                                case "ss1safetyAssignmentControl":
                                    if (infoVal["SI1"][0].Equals(DisplayConfiguredStatus.On.ToString()))
                                    {
                                        ss1safetyAssignmentControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                                        ss1safetyAssignmentControl.BorderStyle = BorderStyle.None;
                                    }
                                    else if (infoVal["SI1"][0].Equals(DisplayConfiguredStatus.Off.ToString()))
                                    {
                                        ss1safetyAssignmentControl.StatusBackColor = Color.White;
                                        ss1safetyAssignmentControl.BorderStyle = BorderStyle.FixedSingle;
                                    }
                                    else if (infoVal["SI1"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString()))
                                    {
                                        // For example, SI1 with a first element of "Confirmed"
                                        // gives green (50, 173, 60) with no border.
                                        ss1safetyAssignmentControl.StatusBackColor = Color.FromArgb(50, 173, 60);
                                        ss1safetyAssignmentControl.BorderStyle = BorderStyle.None;
                                    }
                                    break;
                                case "ss2safetyAssignmentControl":
                                    // This indicator and sbc share one rule over SI2 and SI3. Off
                                    // in either input wins and gives white. Confirmed in both
                                    // gives green. Every other mix gives orange. For example,
                                    // SI2=Confirmed with SI3=On gives orange.
                                    if ((infoVal["SI2"][0].Equals(DisplayConfiguredStatus.Off.ToString())) || (infoVal["SI3"][0].Equals(DisplayConfiguredStatus.Off.ToString())))
                                    {
                                        // Every branch of this case writes both controls together,
                                        // so ss2 and sbc end with the same colour.
                                        ss2safetyAssignmentControl.StatusBackColor = Color.White;
                                        sbcsafetyAssignmentControl.StatusBackColor = Color.White;
                                        ss2safetyAssignmentControl.BorderStyle = BorderStyle.FixedSingle;
                                        sbcsafetyAssignmentControl.BorderStyle = BorderStyle.FixedSingle;
                                    }
                                    else if ((infoVal["SI2"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())) && (infoVal["SI3"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())))
                                    {
                                        ss2safetyAssignmentControl.StatusBackColor = Color.FromArgb(50, 173, 60);
                                        ss2safetyAssignmentControl.BorderStyle = BorderStyle.None;
                                        sbcsafetyAssignmentControl.StatusBackColor = Color.FromArgb(50, 173, 60);
                                        sbcsafetyAssignmentControl.BorderStyle = BorderStyle.None;
                                    }
                                    else
                                    {
                                        ss2safetyAssignmentControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                                        ss2safetyAssignmentControl.BorderStyle = BorderStyle.None;
                                        sbcsafetyAssignmentControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                                        sbcsafetyAssignmentControl.BorderStyle = BorderStyle.None;
                                    }
                                    break;
                                case "smssafetyAssignmentControl":
                                // Both the sms and gdl controls hit this case, so the pair is
                                // evaluated twice per pass with the same result. Their rule
                                // combines SI2 and SI6 in the same way as ss2 combines SI2 and
                                // SI3.
                                case "gdlsafetyAssignmentControl":
                                    // For example, SI2 = On with SI6 = Confirmed is neither Off
                                    // nor both Confirmed, so both indicators go orange.
                                    if ((infoVal["SI2"][0].Equals(DisplayConfiguredStatus.Off.ToString())) || (infoVal["SI6"][0].Equals(DisplayConfiguredStatus.Off.ToString())))
                                    {
                                        smssafetyAssignmentControl.StatusBackColor = gdlsafetyAssignmentControl.StatusBackColor = Color.White;
                                        smssafetyAssignmentControl.StatusBorderStyle = BorderStyle.FixedSingle;
                                        gdlsafetyAssignmentControl.StatusBorderStyle = BorderStyle.FixedSingle;
                                    }
                                    else if ((infoVal["SI2"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())) && (infoVal["SI6"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())))
                                    {
                                        smssafetyAssignmentControl.StatusBackColor = gdlsafetyAssignmentControl.StatusBackColor = Color.FromArgb(50, 173, 60);
                                        smssafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                                        gdlsafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                                    }
                                    else
                                    {
                                        smssafetyAssignmentControl.StatusBackColor = gdlsafetyAssignmentControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                                        smssafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                                        gdlsafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                                    }
                                    break;
                                case "slssafetyAssignmentControl":
                                    // This uses the three-input form of the rule: Off in any of
                                    // SI2, SI3 or SI4 gives white, and only all three Confirmed
                                    // gives green.
                                    if ((infoVal["SI2"][0].Equals(DisplayConfiguredStatus.Off.ToString())) || (infoVal["SI3"][0].Equals(DisplayConfiguredStatus.Off.ToString())) || (infoVal["SI4"][0].Equals(DisplayConfiguredStatus.Off.ToString())))
                                    {
                                        slssafetyAssignmentControl.StatusBackColor = Color.White;
                                        slssafetyAssignmentControl.StatusBorderStyle = BorderStyle.FixedSingle;
                                    }
                                    else if ((infoVal["SI2"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())) && (infoVal["SI3"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())) && (infoVal["SI4"][0].Equals(DisplayConfiguredStatus.Confirmed.ToString())))
                                    {
                                        slssafetyAssignmentControl.StatusBackColor = Color.FromArgb(50, 173, 60);
                                        slssafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                                    }
                                    else
                                    {
                                        // For example, SI2 and SI3 Confirmed with SI4 On gives
                                        // orange, because green needs all three to be Confirmed.
                                        slssafetyAssignmentControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                                        slssafetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }        
                
        /// <summary>
        /// Sets the machine operating mode leds from the input states
        /// </summary>
        /// <param name="result"></param>
        private void UpdateSafetyDioStatus(IList<bool> result)
        {
            // There is no IsHandleCreated check here, so a call from another thread before the
            // handle exists would make BeginInvoke throw.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateSafetyDioStatus(result); }));
                return;
            }
            // A null list leaves the LEDs unchanged.
            if (result != null)
            {
                // The list must hold at least 11 entries, in the order SI1A, SI1B, SI2A, SI2B,
                // SI3A, SI3B, SI4A, SI4B, SI5, SI6, SI7. With 10 or fewer the LEDs keep their
                // previous state. Entries past index 10 are ignored.
                if (result.Count > 0 && result.Count > 10)
                {
                    // Only machineOperatingMode2 receives these values, and the list index fixes
                    // which LED each entry drives.
                    machineOperatingMode2.SI1A = result[0];
                    machineOperatingMode2.SI1B = result[1];
                    machineOperatingMode2.SI2A = result[2];
                    machineOperatingMode2.SI2B = result[3];
                    machineOperatingMode2.SI3A = result[4];
                    machineOperatingMode2.SI3B = result[5];
                    machineOperatingMode2.SI4A = result[6];
                    machineOperatingMode2.SI4B = result[7];
                    machineOperatingMode2.SI5 = result[8];
                    machineOperatingMode2.SI6 = result[9];
                    machineOperatingMode2.SI7 = result[10];
                }
            }
        }

        public override void SynchronizedStateChanged(bool online)
        {
            // The error history button follows the connection state, and the other indicators are
            // reset only when going offline. Going online leaves them for the next data update.
            btnDisplayErrorMessage.Enabled = online;
            if (!online)
            {
                // The order here has no dependency. Each reset reads only its own controls.
                lblErrorDescription.Text = Resources.NoActiveError;              
                UpdateMonitoringOutputStatusOffline();
                UpdateMonitoringInputStatusOffline();
                UpdateSafetyAssignmentsControlOffline();
                UpdateMachineModeControlOffline();
            }
        }

        /// <summary>
        /// Clears every input LED of the operating-mode view. The SQ outputs are not touched here
        /// because UpdateSafetyDioStatus never sets them either.
        /// </summary>
        private void UpdateMachineModeControlOffline()
        {
            machineOperatingMode2.SI1A = false;
            machineOperatingMode2.SI1B = false;
            machineOperatingMode2.SI2A = false;
            machineOperatingMode2.SI2B = false;
            machineOperatingMode2.SI3A = false;
            machineOperatingMode2.SI3B = false;
            machineOperatingMode2.SI4A = false;
            machineOperatingMode2.SI4B = false;
            machineOperatingMode2.SI5 = false;
            machineOperatingMode2.SI6 = false;
            machineOperatingMode2.SI7 = false;
        }

        /// <summary>
        /// Runs from SynchronizedStateChanged when the connection drops. It only demotes active
        /// indicators and never raises any.
        /// </summary>
        private void UpdateSafetyAssignmentsControlOffline()
        {
            foreach (var ctls in pnlErrorSafetyFunc.Controls)
            {
                if (ctls is SafetyAssignmentControl)
                {
                    var assignControl = ctls as SafetyAssignmentControl;
                    if (assignControl != null)
                    {
                        // Only functions shown in the active green (the "Assigned and Active"
                        // legend colour) drop to the assigned orange. White functions keep their
                        // white look, and the border is left as it is.
                        if (assignControl.StatusBackColor.Equals(Color.FromArgb(50, 173, 60)))
                        {
                            // For example, a green indicator becomes orange. White and orange
                            // indicators fail the colour match and stay as they are.
                            assignControl.StatusBackColor = Color.FromArgb(228, 127, 0);
                            assignControl.StatusBorderStyle = BorderStyle.None;
                        }
                    }
                }
            }
        }

        private void UpdateMonitoringInputStatusOffline()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateMonitoringInputStatusOffline(); }));
                return;
            }
            ISM_SafetyInputs  inputMonitoring = GetISMIOControl("isM_SafetyInputs1") as ISM_SafetyInputs;
            var pinLayout = GetISMPinLayoutControl("safetyDisplayISM_PinLayout1") as SafetyDisplayISM_PinLayout;
            // If either the input list or the pin layout is missing, the reset does nothing.
            if (inputMonitoring != null && pinLayout != null)
            {
                // Offline rule for each input pin: a pin that shows Off stays Off, and any other
                // state (On or Confirmed) drops to On. Assigned-but-active pins therefore fall
                // back to merely assigned while no live data arrives. The pin layout is the source
                // of truth here, and the same result is written to both controls.
                pinLayout.StatusPin18BackColor = inputMonitoring.StatusPin18BackColor = pinLayout.StatusPin18BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin4BackColor = inputMonitoring.StatusPin4BackColor = pinLayout.StatusPin4BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin20BackColor = inputMonitoring.StatusPin20BackColor = pinLayout.StatusPin20BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin6BackColor = inputMonitoring.StatusPin6BackColor = pinLayout.StatusPin6BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin22BackColor = inputMonitoring.StatusPin22BackColor = pinLayout.StatusPin22BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin8BackColor = inputMonitoring.StatusPin8BackColor = pinLayout.StatusPin8BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin24BackColor = inputMonitoring.StatusPin24BackColor = pinLayout.StatusPin24BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin10BackColor = inputMonitoring.StatusPin10BackColor = pinLayout.StatusPin10BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin12BackColor = inputMonitoring.StatusPin12BackColor = pinLayout.StatusPin12BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin14BackColor = inputMonitoring.StatusPin14BackColor = pinLayout.StatusPin14BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                pinLayout.StatusPin16BackColor = inputMonitoring.StatusPin16BackColor = pinLayout.StatusPin16BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
            }
        }

        private void UpdateMonitoringOutputStatusOffline()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateMonitoringOutputStatusOffline(); }));
                return;
            }
            ISM_SafetyOutputs outputMonitoring = GetISMIOControl("isM_SafetyOutputs1") as ISM_SafetyOutputs;
            var pinLayout = GetISMPinLayoutControl("safetyDisplayISM_PinLayout1") as SafetyDisplayISM_PinLayout;
            // The reset covers output pins 21, 15, 23, 17 and 11, the same pins as the live-status
            // mapping.
            if (outputMonitoring != null && pinLayout !=null)
            {
                // Same offline rule as the inputs: Off stays Off, and every other state becomes
                // On. The value is read from the pin layout before the chained assignment writes
                // it back to both controls.
                outputMonitoring.StatusPin21BackColor = pinLayout.StatusPin21BackColor = pinLayout.StatusPin21BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                outputMonitoring.StatusPin15BackColor = pinLayout.StatusPin15BackColor = pinLayout.StatusPin15BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                outputMonitoring.StatusPin23BackColor = pinLayout.StatusPin23BackColor = pinLayout.StatusPin23BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                outputMonitoring.StatusPin17BackColor = pinLayout.StatusPin17BackColor = pinLayout.StatusPin17BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;
                outputMonitoring.StatusPin11BackColor = pinLayout.StatusPin11BackColor = pinLayout.StatusPin11BackColor.Equals(DisplayConfiguredStatus.Off) ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On;                
            }
        }

        /// <summary>
        /// The parent panel is resized to match its split container, so collapsing a section
        /// shrinks the panel and the flow layout closes the gap.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Both split containers share this handler. The first resizes pnlErrorSafetyFunc and
            // the second resizes pnlSafetyModuleStatus, which are their parents.
            var control = sender as customSplitContainer;
            if (control != null)
            {
                control.Parent.Size = control.Size;
            }
        }
        #region Button Click Events
        private void btnExpandCollapseStateDiagram_Click(object sender, EventArgs e)
        {
            // The button text carries the toggle state: "<" means the diagram is hidden, and ">"
            // means it is shown.
            if (btnExpandCollapseStateDiagram.Text.Contains("<"))
            {
                // Showing the overlay flips the text to ">" so the next click hides it.
                pnlSafetyDiagramImage.Visible = true;                
                btnExpandCollapseStateDiagram.Text = ">";
            }
            else
            {
                pnlSafetyDiagramImage.Visible = false;
                btnExpandCollapseStateDiagram.Text = "<";
            }
        }
        /// <summary>
        /// Leaves the same state as a collapsing click, so the button text and the overlay stay in
        /// step.
        /// </summary>
        private void btnCloseSafetyDiagram_Click(object sender, EventArgs e)
        {
            pnlSafetyDiagramImage.Visible = false;
            btnExpandCollapseStateDiagram.Text = "<";
        }

        /// <summary>
        /// The diagram overlay closes whenever focus leaves the panel, and the button text is reset
        /// so the next click opens it again.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            pnlSafetyDiagramImage.Visible = false;
            btnExpandCollapseStateDiagram.Text = "<";
            // The base OnLeave still runs afterwards, so any Leave subscribers see the overlay
            // already hidden.
            base.OnLeave(e);
        }
        #endregion

        private void OnButtonPaint(object sender, PaintEventArgs e)
        {
            // This creates a new font and brush on every paint. The text is drawn rotated 270
            // degrees so it reads bottom to top. For a button 100 high the origin is (20, 130),
            // which is half the height plus 80.
            btnFontObj = new Font("Arial", 10);
            btnBrushObj = new SolidBrush(Color.White);
            int height = (this.btnExpandCollapseStateDiagram.Height / 2) + 80;
            // These transforms affect only this paint's Graphics. The label is drawn over the
            // button's image after the button has painted itself.
            e.Graphics.TranslateTransform(20, height);
            e.Graphics.RotateTransform(270);
            e.Graphics.DrawString(Resources.MachineMode, btnFontObj, btnBrushObj, 0, 0);
        }

        /// <summary>
        /// The references are cleared before the base teardown runs.
        /// </summary>
        public override void DestroyLayout()
        {
            btnFontObj = null;
            btnBrushObj = null;
            base.DestroyLayout();
        }

        private void btnExpandCollapseStateDiagram_MouseHover(object sender, MouseEventArgs e)
        {
            // The hover zone is the button width by a quarter of its height, placed at a third of
            // the button's Y position.
            Rectangle bounds = new Rectangle(this.btnExpandCollapseStateDiagram.Location.X, this.btnExpandCollapseStateDiagram.Location.Y/3,
                                               this.btnExpandCollapseStateDiagram.Width, this.btnExpandCollapseStateDiagram.Height /4);
            if (bounds.Contains(e.Location))
            {
                Cursor = Cursors.Hand;
            }
        }
        
        private void btnDisplayErrorMessage_Click(object sender, EventArgs e)
        {
            // The dialog action receives an object array: the dialog name first, then the current
            // error message parameters.
            var parameters = ((HMIPresenter)this.hmiPresenter).GetInfo("SafetyErrorMessage");
            object dialogArgs = new object[] { "SafetyErrorHistory" , parameters};
            // The return value of the dialog request is not used.
            hmiPresenter.SendPerformActionRequest("ShowDialog", dialogArgs);
        }

       #endregion Private Methods

        /// <summary>
        /// Disposes the designer components container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated. Most positions, sizes and texts come from the resource file through
        /// ApplyResources, so layout changes belong there or in the designer. The Name values set
        /// here are the keys that the lookup methods and the indicator switch depend on. Layout is
        /// suspended while the children are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyDisplayISMPanel));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlErrorSafetyFunc = new System.Windows.Forms.Panel();
            this.btnDisplayErrorMessage = new System.Windows.Forms.Button();
            this.sbcsafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.gdlsafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.slssafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.smssafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.ss2safetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.ss1safetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.curvedPanelControl2 = new CommonSafetyControls.CurvedPanelControl();
            this.lblErrorDescription = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.customSplitContainer1 = new CommonSafetyControls.src.customSplitContainer();
            this.pnlSafetyModuleStatus = new System.Windows.Forms.Panel();
            this.pnlSafetyDiagramImage = new System.Windows.Forms.Panel();
            this.btnCloseSafetyDiagram = new System.Windows.Forms.Button();
            this.machineOperatingMode2 = new MachineOperatingMode();
            this.machineOperatingMode1 = new MachineOperatingMode();
            this.customSplitContainer3 = new CommonSafetyControls.src.customSplitContainer();
            this.safetyAssignmentControl2 = new CommonSafetyControls.SafetyAssignmentControl();
            this.safetyAssignmentControl3 = new CommonSafetyControls.SafetyAssignmentControl();
            this.safetyAssignmentControl1 = new CommonSafetyControls.SafetyAssignmentControl();
            this.ioAssigned = new CommonSafetyControls.SafetyAssignmentControl();
            this.isM_SafetyOutputs1 = new CommonSafetyPanel.Display.ISM.ISM_SafetyOutputs();
            this.isM_SafetyInputs1 = new CommonSafetyPanel.Display.ISM.ISM_SafetyInputs();
            this.safetyDisplayISM_PinLayout1 = new SafetyDisplayISM_PinLayout();
            this.customSplitContainer2 = new CommonSafetyControls.src.customSplitContainer();
            this.btnExpandCollapseStateDiagram = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlErrorSafetyFunc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSafetyModuleStatus.SuspendLayout();
            this.pnlSafetyDiagramImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AllowDrop = true;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.pnlErrorSafetyFunc);
            this.flowLayoutPanel1.Controls.Add(this.pnlSafetyModuleStatus);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // pnlErrorSafetyFunc
            // 
            this.pnlErrorSafetyFunc.Controls.Add(this.btnDisplayErrorMessage);
            this.pnlErrorSafetyFunc.Controls.Add(this.sbcsafetyAssignmentControl);
            this.pnlErrorSafetyFunc.Controls.Add(this.gdlsafetyAssignmentControl);
            this.pnlErrorSafetyFunc.Controls.Add(this.slssafetyAssignmentControl);
            this.pnlErrorSafetyFunc.Controls.Add(this.smssafetyAssignmentControl);
            this.pnlErrorSafetyFunc.Controls.Add(this.ss2safetyAssignmentControl);
            this.pnlErrorSafetyFunc.Controls.Add(this.ss1safetyAssignmentControl);
            this.pnlErrorSafetyFunc.Controls.Add(this.label6);
            this.pnlErrorSafetyFunc.Controls.Add(this.label5);
            this.pnlErrorSafetyFunc.Controls.Add(this.label4);
            this.pnlErrorSafetyFunc.Controls.Add(this.label3);
            this.pnlErrorSafetyFunc.Controls.Add(this.label2);
            this.pnlErrorSafetyFunc.Controls.Add(this.label1);
            this.pnlErrorSafetyFunc.Controls.Add(this.curvedPanelControl2);
            this.pnlErrorSafetyFunc.Controls.Add(this.lblErrorDescription);
            this.pnlErrorSafetyFunc.Controls.Add(this.pictureBox1);
            this.pnlErrorSafetyFunc.Controls.Add(this.customSplitContainer1);
            resources.ApplyResources(this.pnlErrorSafetyFunc, "pnlErrorSafetyFunc");
            this.pnlErrorSafetyFunc.Name = "pnlErrorSafetyFunc";
            // 
            // btnDisplayErrorMessage
            // 
            this.btnDisplayErrorMessage.BackgroundImage = Resources.Report;
            resources.ApplyResources(this.btnDisplayErrorMessage, "btnDisplayErrorMessage");
            this.btnDisplayErrorMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDisplayErrorMessage.Name = "btnDisplayErrorMessage";
            this.btnDisplayErrorMessage.UseVisualStyleBackColor = true;
            this.btnDisplayErrorMessage.Click += new System.EventHandler(this.btnDisplayErrorMessage_Click);
            // 
            // sbcsafetyAssignmentControl
            // 
            this.sbcsafetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.sbcsafetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sbcsafetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.sbcsafetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sbcsafetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.sbcsafetyAssignmentControl.AssignmentLabelHeight = 19;
            this.sbcsafetyAssignmentControl.AssignmentLabelVisible = false;
            this.sbcsafetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.sbcsafetyAssignmentControl, "sbcsafetyAssignmentControl");
            this.sbcsafetyAssignmentControl.Name = "sbcsafetyAssignmentControl";
            this.sbcsafetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.sbcsafetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sbcsafetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.sbcsafetyAssignmentControl.StatusLabelHeight = 30;
            this.sbcsafetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sbcsafetyAssignmentControl.StatusLabelVisible = true;
            this.sbcsafetyAssignmentControl.StatusLabelWidth = 30;
            this.sbcsafetyAssignmentControl.StatusText = "";
            // 
            // gdlsafetyAssignmentControl
            // 
            this.gdlsafetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.gdlsafetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gdlsafetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.gdlsafetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.gdlsafetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.gdlsafetyAssignmentControl.AssignmentLabelHeight = 19;
            this.gdlsafetyAssignmentControl.AssignmentLabelVisible = false;
            this.gdlsafetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.gdlsafetyAssignmentControl, "gdlsafetyAssignmentControl");
            this.gdlsafetyAssignmentControl.Name = "gdlsafetyAssignmentControl";
            this.gdlsafetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.gdlsafetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gdlsafetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.gdlsafetyAssignmentControl.StatusLabelHeight = 30;
            this.gdlsafetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gdlsafetyAssignmentControl.StatusLabelVisible = true;
            this.gdlsafetyAssignmentControl.StatusLabelWidth = 30;
            this.gdlsafetyAssignmentControl.StatusText = "";
            // 
            // slssafetyAssignmentControl
            // 
            this.slssafetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.slssafetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.slssafetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.slssafetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.slssafetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.slssafetyAssignmentControl.AssignmentLabelHeight = 19;
            this.slssafetyAssignmentControl.AssignmentLabelVisible = false;
            this.slssafetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.slssafetyAssignmentControl, "slssafetyAssignmentControl");
            this.slssafetyAssignmentControl.Name = "slssafetyAssignmentControl";
            this.slssafetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.slssafetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.slssafetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.slssafetyAssignmentControl.StatusLabelHeight = 30;
            this.slssafetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.slssafetyAssignmentControl.StatusLabelVisible = true;
            this.slssafetyAssignmentControl.StatusLabelWidth = 30;
            this.slssafetyAssignmentControl.StatusText = "";
            // 
            // smssafetyAssignmentControl
            // 
            this.smssafetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.smssafetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.smssafetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.smssafetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.smssafetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.smssafetyAssignmentControl.AssignmentLabelHeight = 19;
            this.smssafetyAssignmentControl.AssignmentLabelVisible = false;
            this.smssafetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.smssafetyAssignmentControl, "smssafetyAssignmentControl");
            this.smssafetyAssignmentControl.Name = "smssafetyAssignmentControl";
            this.smssafetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.smssafetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.smssafetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.smssafetyAssignmentControl.StatusLabelHeight = 30;
            this.smssafetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smssafetyAssignmentControl.StatusLabelVisible = true;
            this.smssafetyAssignmentControl.StatusLabelWidth = 30;
            this.smssafetyAssignmentControl.StatusText = "";
            // 
            // ss2safetyAssignmentControl
            // 
            this.ss2safetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.ss2safetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ss2safetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.ss2safetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ss2safetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.ss2safetyAssignmentControl.AssignmentLabelHeight = 19;
            this.ss2safetyAssignmentControl.AssignmentLabelVisible = false;
            this.ss2safetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.ss2safetyAssignmentControl, "ss2safetyAssignmentControl");
            this.ss2safetyAssignmentControl.Name = "ss2safetyAssignmentControl";
            this.ss2safetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.ss2safetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ss2safetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.ss2safetyAssignmentControl.StatusLabelHeight = 30;
            this.ss2safetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ss2safetyAssignmentControl.StatusLabelVisible = true;
            this.ss2safetyAssignmentControl.StatusLabelWidth = 30;
            this.ss2safetyAssignmentControl.StatusText = "";
            // 
            // ss1safetyAssignmentControl
            // 
            this.ss1safetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.ss1safetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ss1safetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.ss1safetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ss1safetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.ss1safetyAssignmentControl.AssignmentLabelHeight = 19;
            this.ss1safetyAssignmentControl.AssignmentLabelVisible = false;
            this.ss1safetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.ss1safetyAssignmentControl, "ss1safetyAssignmentControl");
            this.ss1safetyAssignmentControl.Name = "ss1safetyAssignmentControl";
            this.ss1safetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.ss1safetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ss1safetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.ss1safetyAssignmentControl.StatusLabelHeight = 30;
            this.ss1safetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ss1safetyAssignmentControl.StatusLabelVisible = true;
            this.ss1safetyAssignmentControl.StatusLabelWidth = 30;
            this.ss1safetyAssignmentControl.StatusText = "";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // curvedPanelControl2
            // 
            resources.ApplyResources(this.curvedPanelControl2, "curvedPanelControl2");
            this.curvedPanelControl2.Name = "curvedPanelControl2";
            // 
            // lblErrorDescription
            // 
            this.lblErrorDescription.AutoEllipsis = true;
            resources.ApplyResources(this.lblErrorDescription, "lblErrorDescription");
            this.lblErrorDescription.Name = "lblErrorDescription";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Exclamation2;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // customSplitContainer1
            // 
            this.customSplitContainer1.AllowDrop = true;
            resources.ApplyResources(this.customSplitContainer1, "customSplitContainer1");
            this.customSplitContainer1.Collapsed = false;
            this.customSplitContainer1.ContainerBackColor = System.Drawing.SystemColors.Control;
            this.customSplitContainer1.ExpandCollapseVisibility = true;
            this.customSplitContainer1.LabelText = "ERROR && SAFETY FUNCTION STATUS";
            this.customSplitContainer1.LabelTextBackColor = System.Drawing.Color.White;
            this.customSplitContainer1.LabelTextForeColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.customSplitContainer1.Name = "customSplitContainer1";
            this.customSplitContainer1.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // pnlSafetyModuleStatus
            // 
            this.pnlSafetyModuleStatus.Controls.Add(this.pnlSafetyDiagramImage);
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyAssignmentControl2);
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyAssignmentControl3);
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyAssignmentControl1);
            this.pnlSafetyModuleStatus.Controls.Add(this.ioAssigned);
            this.pnlSafetyModuleStatus.Controls.Add(this.isM_SafetyOutputs1);
            this.pnlSafetyModuleStatus.Controls.Add(this.isM_SafetyInputs1);
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyDisplayISM_PinLayout1);
            this.pnlSafetyModuleStatus.Controls.Add(this.customSplitContainer2);
            resources.ApplyResources(this.pnlSafetyModuleStatus, "pnlSafetyModuleStatus");
            this.pnlSafetyModuleStatus.Name = "pnlSafetyModuleStatus";
            // 
            // pnlSafetyDiagramImage
            // 
            this.pnlSafetyDiagramImage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlSafetyDiagramImage, "pnlSafetyDiagramImage");
            this.pnlSafetyDiagramImage.Controls.Add(this.btnCloseSafetyDiagram);
            this.pnlSafetyDiagramImage.Controls.Add(this.machineOperatingMode2);
            this.pnlSafetyDiagramImage.Controls.Add(this.machineOperatingMode1);
            this.pnlSafetyDiagramImage.Controls.Add(this.customSplitContainer3);
            this.pnlSafetyDiagramImage.Name = "pnlSafetyDiagramImage";
            // 
            // btnCloseSafetyDiagram
            // 
            this.btnCloseSafetyDiagram.BackColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.btnCloseSafetyDiagram.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnCloseSafetyDiagram, "btnCloseSafetyDiagram");
            this.btnCloseSafetyDiagram.ForeColor = System.Drawing.Color.White;
            this.btnCloseSafetyDiagram.Name = "btnCloseSafetyDiagram";
            this.btnCloseSafetyDiagram.UseVisualStyleBackColor = false;
            this.btnCloseSafetyDiagram.Click += new System.EventHandler(this.btnCloseSafetyDiagram_Click);
            // 
            // machineOperatingMode2
            // 
            resources.ApplyResources(this.machineOperatingMode2, "machineOperatingMode2");
            this.machineOperatingMode2.Name = "machineOperatingMode2";
            this.machineOperatingMode2.SI1A = false;
            this.machineOperatingMode2.SI1B = false;
            this.machineOperatingMode2.SI2A = false;
            this.machineOperatingMode2.SI2B = false;
            this.machineOperatingMode2.SI3A = false;
            this.machineOperatingMode2.SI3B = false;
            this.machineOperatingMode2.SI4A = false;
            this.machineOperatingMode2.SI4B = false;
            this.machineOperatingMode2.SI5 = false;
            this.machineOperatingMode2.SI6 = false;
            this.machineOperatingMode2.SI7 = false;
            this.machineOperatingMode2.SQ1A = false;
            this.machineOperatingMode2.SQ1B = false;
            this.machineOperatingMode2.SQ2A = false;
            this.machineOperatingMode2.SQ2B = false;
            this.machineOperatingMode2.SQ3A = false;
            this.machineOperatingMode2.SQ3B = false;
            // 
            // machineOperatingMode1
            // 
            resources.ApplyResources(this.machineOperatingMode1, "machineOperatingMode1");
            this.machineOperatingMode1.Name = "machineOperatingMode1";
            this.machineOperatingMode1.SI1A = false;
            this.machineOperatingMode1.SI1B = false;
            this.machineOperatingMode1.SI2A = false;
            this.machineOperatingMode1.SI2B = false;
            this.machineOperatingMode1.SI3A = false;
            this.machineOperatingMode1.SI3B = false;
            this.machineOperatingMode1.SI4A = false;
            this.machineOperatingMode1.SI4B = false;
            this.machineOperatingMode1.SI5 = false;
            this.machineOperatingMode1.SI6 = false;
            this.machineOperatingMode1.SI7 = false;
            this.machineOperatingMode1.SQ1A = false;
            this.machineOperatingMode1.SQ1B = false;
            this.machineOperatingMode1.SQ2A = false;
            this.machineOperatingMode1.SQ2B = false;
            this.machineOperatingMode1.SQ3A = false;
            this.machineOperatingMode1.SQ3B = false;
            // 
            // customSplitContainer3
            // 
            resources.ApplyResources(this.customSplitContainer3, "customSplitContainer3");
            this.customSplitContainer3.Collapsed = false;
            this.customSplitContainer3.ContainerBackColor = System.Drawing.SystemColors.Control;
            this.customSplitContainer3.ExpandCollapseVisibility = false;
            this.customSplitContainer3.LabelText = "MACHINE OPERATING MODE";
            this.customSplitContainer3.LabelTextBackColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.customSplitContainer3.LabelTextForeColor = System.Drawing.Color.White;
            this.customSplitContainer3.Name = "customSplitContainer3";
            // 
            // safetyAssignmentControl2
            // 
            this.safetyAssignmentControl2.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.safetyAssignmentControl2.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl2.AssignmentDescription = "Not Assigned";
            this.safetyAssignmentControl2.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.safetyAssignmentControl2.AssignmentForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.safetyAssignmentControl2.AssignmentLabelHeight = 22;
            this.safetyAssignmentControl2.AssignmentLabelVisible = true;
            this.safetyAssignmentControl2.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.safetyAssignmentControl2, "safetyAssignmentControl2");
            this.safetyAssignmentControl2.Name = "safetyAssignmentControl2";
            this.safetyAssignmentControl2.StatusBackColor = System.Drawing.Color.White;
            this.safetyAssignmentControl2.StatusBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.safetyAssignmentControl2.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl2.StatusLabelHeight = 25;
            this.safetyAssignmentControl2.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.safetyAssignmentControl2.StatusLabelVisible = true;
            this.safetyAssignmentControl2.StatusLabelWidth = 25;
            this.safetyAssignmentControl2.StatusText = "";
            // 
            // safetyAssignmentControl3
            // 
            this.safetyAssignmentControl3.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.safetyAssignmentControl3.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl3.AssignmentDescription = "Supply Terminals";
            this.safetyAssignmentControl3.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.safetyAssignmentControl3.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl3.AssignmentLabelHeight = 22;
            this.safetyAssignmentControl3.AssignmentLabelVisible = true;
            this.safetyAssignmentControl3.AssignmentLabelWidth = 165;
            resources.ApplyResources(this.safetyAssignmentControl3, "safetyAssignmentControl3");
            this.safetyAssignmentControl3.Name = "safetyAssignmentControl3";
            this.safetyAssignmentControl3.StatusBackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.safetyAssignmentControl3.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl3.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl3.StatusLabelHeight = 25;
            this.safetyAssignmentControl3.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.safetyAssignmentControl3.StatusLabelVisible = true;
            this.safetyAssignmentControl3.StatusLabelWidth = 25;
            this.safetyAssignmentControl3.StatusText = "";
            // 
            // safetyAssignmentControl1
            // 
            this.safetyAssignmentControl1.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.safetyAssignmentControl1.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl1.AssignmentDescription = "Assigned and Active";
            this.safetyAssignmentControl1.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.safetyAssignmentControl1.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl1.AssignmentLabelHeight = 22;
            this.safetyAssignmentControl1.AssignmentLabelVisible = true;
            this.safetyAssignmentControl1.AssignmentLabelWidth = 180;
            resources.ApplyResources(this.safetyAssignmentControl1, "safetyAssignmentControl1");
            this.safetyAssignmentControl1.Name = "safetyAssignmentControl1";
            this.safetyAssignmentControl1.StatusBackColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.safetyAssignmentControl1.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl1.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl1.StatusLabelHeight = 25;
            this.safetyAssignmentControl1.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.safetyAssignmentControl1.StatusLabelVisible = true;
            this.safetyAssignmentControl1.StatusLabelWidth = 25;
            this.safetyAssignmentControl1.StatusText = "";
            // 
            // ioAssigned
            // 
            this.ioAssigned.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.ioAssigned.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ioAssigned.AssignmentDescription = "Assigned";
            this.ioAssigned.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ioAssigned.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.ioAssigned.AssignmentLabelHeight = 22;
            this.ioAssigned.AssignmentLabelVisible = true;
            this.ioAssigned.AssignmentLabelWidth = 125;
            resources.ApplyResources(this.ioAssigned, "ioAssigned");
            this.ioAssigned.Name = "ioAssigned";
            this.ioAssigned.StatusBackColor = System.Drawing.Color.FromArgb(228, 127, 0);
            this.ioAssigned.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ioAssigned.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.ioAssigned.StatusLabelHeight = 25;
            this.ioAssigned.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ioAssigned.StatusLabelVisible = true;
            this.ioAssigned.StatusLabelWidth = 25;
            this.ioAssigned.StatusText = "";
            // 
            // isM_SafetyOutputs1
            // 
            resources.ApplyResources(this.isM_SafetyOutputs1, "isM_SafetyOutputs1");
            this.isM_SafetyOutputs1.Name = "isM_SafetyOutputs1";
            this.isM_SafetyOutputs1.SQ1Assignment = "Brake With Delay";
            this.isM_SafetyOutputs1.SQ2AAssignment = "Error Class 0";
            this.isM_SafetyOutputs1.SQ2BAssignment = "Not Assigned";
            this.isM_SafetyOutputs1.SQ3Assignment = "Not Assigned";
            // 
            // isM_SafetyInputs1
            // 
            resources.ApplyResources(this.isM_SafetyInputs1, "isM_SafetyInputs1");
            this.isM_SafetyInputs1.Name = "isM_SafetyInputs1";
            this.isM_SafetyInputs1.SI1Assignment = "ESTOP";
            this.isM_SafetyInputs1.SI2Assignment = "Guard Door Lock";
            this.isM_SafetyInputs1.SI3Assignment = "Enable Switch";
            this.isM_SafetyInputs1.SI4Assignment = "Mode Selection Switch";
            this.isM_SafetyInputs1.SI5Assignment = "Start Switch";
            this.isM_SafetyInputs1.SI6Assignment = "Guard Ack button";
            this.isM_SafetyInputs1.SI7Assignment = "Not Assigned";
            // 
            // safetyDisplayISM_PinLayout1
            // 
            this.safetyDisplayISM_PinLayout1.AllowModification = false;
            resources.ApplyResources(this.safetyDisplayISM_PinLayout1, "safetyDisplayISM_PinLayout1");
            this.safetyDisplayISM_PinLayout1.BackColor = System.Drawing.SystemColors.Control;
            this.safetyDisplayISM_PinLayout1.BaseWizard = null;
            this.safetyDisplayISM_PinLayout1.CanBeClosed = true;
            this.safetyDisplayISM_PinLayout1.Description = null;
            this.safetyDisplayISM_PinLayout1.DisplayWarningBeforeClosing = false;
            this.safetyDisplayISM_PinLayout1.HasAdvancePage = false;
            this.safetyDisplayISM_PinLayout1.HasMultipleAdvancePage = false;
            this.safetyDisplayISM_PinLayout1.Id = null;
            this.safetyDisplayISM_PinLayout1.Image = null;
            this.safetyDisplayISM_PinLayout1.IsAdvancePage = false;
            this.safetyDisplayISM_PinLayout1.IsPageEnabled = false;
            this.safetyDisplayISM_PinLayout1.Name = "safetyDisplayISM_PinLayout1";
            this.safetyDisplayISM_PinLayout1.PagePanelId = null;
            this.safetyDisplayISM_PinLayout1.PageTitle = null;
            this.safetyDisplayISM_PinLayout1.PanelContainerOwner = null;
            this.safetyDisplayISM_PinLayout1.PropertyObjectType = null;
            this.safetyDisplayISM_PinLayout1.PSBackColor.AttributeName = "";
            this.safetyDisplayISM_PinLayout1.PSBackColor.AttributeType = "";
            this.safetyDisplayISM_PinLayout1.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.safetyDisplayISM_PinLayout1.PSVisible.AttributeName = "";
            this.safetyDisplayISM_PinLayout1.PSVisible.AttributeType = "";
            this.safetyDisplayISM_PinLayout1.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.safetyDisplayISM_PinLayout1.PSWidgetIdentifer.AttributeName = "";
            this.safetyDisplayISM_PinLayout1.PSWidgetIdentifer.AttributeType = "";
            this.safetyDisplayISM_PinLayout1.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.safetyDisplayISM_PinLayout1.StatusPin13BackColor = DisplayConfiguredStatus.Confirmed;
            this.safetyDisplayISM_PinLayout1.StatusPin19BackColor = DisplayConfiguredStatus.Confirmed;
            this.safetyDisplayISM_PinLayout1.Title = null;
            this.safetyDisplayISM_PinLayout1.WizardContext = null;
            // 
            // customSplitContainer2
            // 
            resources.ApplyResources(this.customSplitContainer2, "customSplitContainer2");
            this.customSplitContainer2.Collapsed = false;
            this.customSplitContainer2.ContainerBackColor = System.Drawing.SystemColors.Control;
            this.customSplitContainer2.ExpandCollapseVisibility = true;
            this.customSplitContainer2.LabelText = "SAFETY MODULE STATUS";
            this.customSplitContainer2.LabelTextBackColor = System.Drawing.Color.White;
            this.customSplitContainer2.LabelTextForeColor = System.Drawing.Color.FromArgb(50, 173, 60);
            this.customSplitContainer2.Name = "customSplitContainer2";
            this.customSplitContainer2.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            // 
            // btnExpandCollapseStateDiagram
            // 
            this.btnExpandCollapseStateDiagram.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnExpandCollapseStateDiagram, "btnExpandCollapseStateDiagram");
            this.btnExpandCollapseStateDiagram.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnExpandCollapseStateDiagram.FlatAppearance.BorderSize = 0;
            this.btnExpandCollapseStateDiagram.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnExpandCollapseStateDiagram.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnExpandCollapseStateDiagram.ForeColor = System.Drawing.Color.White;
            this.btnExpandCollapseStateDiagram.Image = Resources.DockStyleImageGreen_1;
            this.btnExpandCollapseStateDiagram.Name = "btnExpandCollapseStateDiagram";
            this.btnExpandCollapseStateDiagram.UseCompatibleTextRendering = true;
            this.btnExpandCollapseStateDiagram.UseVisualStyleBackColor = false;
            this.btnExpandCollapseStateDiagram.Click += new System.EventHandler(this.btnExpandCollapseStateDiagram_Click);
            this.btnExpandCollapseStateDiagram.Paint += new System.Windows.Forms.PaintEventHandler(this.OnButtonPaint);
            // 
            // SafetyDisplayISMPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnExpandCollapseStateDiagram);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SafetyDisplayISMPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlErrorSafetyFunc.ResumeLayout(false);
            this.pnlErrorSafetyFunc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlSafetyModuleStatus.ResumeLayout(false);
            this.pnlSafetyModuleStatus.PerformLayout();
            this.pnlSafetyDiagramImage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

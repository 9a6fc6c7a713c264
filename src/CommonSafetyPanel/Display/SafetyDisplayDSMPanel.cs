/*
 * Pulls safety-module status from an HMI presenter through string-keyed GetInfo and
 * SendGetInfoRequest calls and shows it on child controls: an error label and icon, five
 * safety-function indicators, and input, output and pin-layout controls that are found by their
 * Name. BuildLayout does the first read in a fixed order. After that, the public Update methods
 * and SynchronizedStateChanged bring in new values, and the pin, function and offline updaters
 * re-post themselves with BeginInvoke when called off the UI thread. Pin states arrive as integer
 * bit masks, are decoded into BitArrays, and each bit is written to both the pin layout and the
 * matching input or output control. The default assignments loaded at build time are shared state,
 * reused by assignment updates and by the offline reset. Separate off-screen template controls are
 * rendered to bitmaps for DisplayProperties.
 */
using CommonDtmPanels.Common;
using CommonDtmShared;
using CommonDtmShared.SafetyModule;
using CommonSafetyPanel.Properties;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Wizard;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonSafetyPanel.Display
{
    /// <summary>
    /// Operator panel for the drive safety module. It shows the active error, the active safety
    /// function and the live pin states, and it can render the pin layouts to bitmaps. All control
    /// updates must run on the UI thread.
    /// </summary>
    public class SafetyDisplayDSMPanel : SketchViewCommonPanel
    {
        /// <summary>
        /// Holds the last value accepted by the UpdatePinLayoutAssignments setter.
        /// </summary>
        object tempPinLayoutValue;
        /// <summary>
        /// These three template instances are off-screen and separate from the designer-created
        /// controls on the panel. Every pin-state and assignment update in this class goes to the
        /// designer controls, which are looked up by Name, so these templates keep their own state.
        /// </summary>
        SafetyDisplayDSM_PinLayout tempPinLayoutControl = new SafetyDisplayDSM_PinLayout();
        CommonSafetyPanel.Display.DSM.DSM_SafetyInputs tempDSM_SafetyInputs = new CommonSafetyPanel.Display.DSM.DSM_SafetyInputs();
        CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs tempDSM_SafetyOutputs = new CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs();
        /// <summary>
        /// Replaced in PopulateDSMDisplaySections by presenter results. The as-cast stores null if
        /// the presenter returns any other type.
        /// </summary>
        IDictionary<String, String[]> safetyInputInfo = new Dictionary<String, String[]>();
        IDictionary<String, String[]> safetyOutputInfo = new Dictionary<String, String[]>();
        /// <summary>
        /// Within this class the flag is only ever set to true, so the build sequence runs at most
        /// once per instance once it completes.
        /// </summary>
        Boolean _layoutBuilt = false;
        System.Collections.Generic.IDictionary<String, ParametersManager.Valorizations.Parameters.IParameter> SafetyFunctions = new Dictionary<String, ParametersManager.Valorizations.Parameters.IParameter>();

        public SafetyDisplayDSMPanel()
        {
            // Creates the designer controls only. Presenter data is read later in BuildLayout,
            // because no presenter exists yet at construction time.
            InitializeComponent();
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created once and reused on every later call, whatever id is passed.
            if (hmiPresenter == null)
            {
                // The presenter receives this panel instance as well as the id.
                hmiPresenter = new SafetyDisplayDSMPanelHmiPresenter(id, this);
            }
            return hmiPresenter;
        }

        /// <summary>
        /// Ignores id and returns null until CreateHMIPresenter has run.
        /// </summary>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            return hmiPresenter;
        }

        /// <summary>
        /// Write-only property with no InvokeRequired check. It writes the label and icon directly,
        /// so it must be called on the UI thread.
        /// </summary>
        public Object SafetyErrorStatus
        {
            set
            {
                // The value is expected as object[] { error text, bool showIcon }. Anything else,
                // or an array with fewer than two items, leaves the display unchanged.
                Object[] errorStatusData = value as Object[];
                if (errorStatusData != null && errorStatusData.Length > 1)
                {
                    // ToString throws NullReferenceException if the first item is null.
                    lblErrorDescription.Text = errorStatusData[0].ToString();
                    // This cast throws if the second item is not a bool.
                    pictureBox1.Visible = (bool)errorStatusData[1];
                }
            }
        }

        /// <summary>
        /// This returns the named child of tableLayoutPanel1, or null if there is none.
        /// </summary>
        private object GetDSMPinLayoutControl(string controlName)
        {
            // Looks only at direct children of tableLayoutPanel1. If the control is moved into a
            // nested container, the lookup returns null.
            Control control = null;
            if (tableLayoutPanel1.Controls.ContainsKey(controlName))
            {
                control = tableLayoutPanel1.Controls[controlName];
            }
            return control;
        }

        /// <summary>
        /// This returns the named child of pnlSafetyModuleStatus, or null if there is none.
        /// </summary>
        private object GetDSMIOControl(string controlName)
        {
            Control control = null;
            // Looks only at direct children of pnlSafetyModuleStatus, which is where the designer
            // places dsM_SafetyInputs1 and dsM_SafetyOutputs1.
            if (pnlSafetyModuleStatus.Controls.ContainsKey(controlName))
            {
                control = pnlSafetyModuleStatus.Controls[controlName];
            }
            return control;
        }

        public override void BuildLayout(string context)
        {
            // The layout is built once per panel and only after a presenter exists. Later calls
            // are ignored until _layoutBuilt is reset.
            if (hmiPresenter != null && !_layoutBuilt)
            {
                // The defaults must be loaded first, because UpdateSafetyIOAssignmentStatus passes
                // them on as the fallback for each assignment.
                GetDefaultAssignments();
                // The base layout runs after the defaults are read and before any child control is
                // filled from presenter data.
                base.BuildLayout(context);
                // Reads the input and output parameter info, the active error and the online flag.
                // IsOnline must be a bool here or the cast inside throws.
                PopulateDSMDisplaySections();
                // Reads the active safety function and then the four pin bit masks once. The same
                // public Update methods handle any later pushes.
                GetSafetyFunctionStatus();
                GetSiwAPinLayout();
                GetSiwBPinLayout();
                GetSqwAPinLayout();
                GetSqwBPinLayout();
                // Assignments are applied last, because each one passes a default that
                // GetDefaultAssignments loaded at the start.
                UpdateSafetyIOAssignmentStatus();
                // The flag is set only after every step above has returned. If any step throws, it
                // stays false, and the next BuildLayout call repeats the whole sequence, including
                // the presenter requests.
                _layoutBuilt = true;
            }
        }

        /// <summary>
        /// Keyed by output pin name. UpdateSIInputAssignment looks up SQ1, SQ2_A, SQ2_B and SQ3.
        /// The value is null until GetDefaultAssignments runs, or if the presenter returns another
        /// type.
        /// </summary>
        public Dictionary<String, String> soParamsDefaultValue { get; set; }

        /// <summary>
        /// Shared fallback for inputs SI1 to SI6, and also the value written back to every input
        /// assignment by the offline reset.
        /// </summary>
        public String sc27ParamsDefaultValue { get; set; }

        /// <summary>
        /// Fallback used only for SI7, both in assignment updates and in the offline reset.
        /// </summary>
        public String sc13DefaultValue { get; set; }

        private void GetDefaultAssignments()
        {
            // Each as-cast gives null instead of throwing when the presenter returns a different
            // type. A null here reaches the assignment controls unchanged.
            sc13DefaultValue = hmiPresenter.GetInfo("GetSc13DefaultValue") as String;
            sc27ParamsDefaultValue = hmiPresenter.GetInfo("GetSiDefaultValues") as String;
            soParamsDefaultValue = hmiPresenter.GetInfo("GetSoDefaultValues") as Dictionary<String, String>;
        }

        private void UpdateSafetyIOAssignmentStatus()
        {
            // Keys are pin names and values are the assignment text. A null or wrongly typed
            // result skips the whole update without clearing anything.
            Dictionary<String, String> SafetyIOArray = (hmiPresenter.GetInfo("UpdateSafetyInputOutputAssignmentStatus")) as Dictionary<String, String>;
            if (SafetyIOArray != null)
            {
                // Each entry is applied on its own. If one entry throws, for example an SQ key
                // missing from the defaults, the entries after it are not applied.
                foreach (KeyValuePair<String, String> x in SafetyIOArray)
                {
                    // Each pair is wrapped into the two-element list form that
                    // UpdateSIInputAssignment expects.
                    UpdateSIInputAssignment(new List<String> { x.Key, x.Value });
                }
            }
        }

        /// <summary>
        /// The argument must be a List&lt;string&gt; of [pin name, assignment]. SI1 to SI6 share
        /// the sc27 default, SI7 uses the sc13 default, and each SQ pin looks up its own key in
        /// soParamsDefaultValue. An unknown pin name is ignored.
        /// </summary>
        public void UpdateSIInputAssignment(object value)
        {
            // Only null is rejected here. If value is not a List<string>, valueProp is null and
            // valueProp[0] throws. An empty list throws on index 0, and a one-item list throws on
            // index 1 for any known pin name.
            if (value != null)
            {
                List<string> valueProp = value as List<string>;
                // The match is exact and case-sensitive, so "si1" or "SQ2A" falls through with no
                // effect.
                switch (valueProp[0])
                {
                    case "SI1":
                        UpdateSI1InputAssignment(valueProp[1], this.sc27ParamsDefaultValue);
                        break;
                    case "SI2":
                        UpdateSI2InputAssignment(valueProp[1], this.sc27ParamsDefaultValue);
                        break;
                    // Example: the list ["SI3", "X"] calls UpdateSI3InputAssignment("X",
                    // sc27ParamsDefaultValue), which calls SI3Assignment on dsM_SafetyInputs1.
                    case "SI3":
                        UpdateSI3InputAssignment(valueProp[1], this.sc27ParamsDefaultValue);
                        break;
                    case "SI4":
                        UpdateSI4InputAssignment(valueProp[1], this.sc27ParamsDefaultValue);
                        break;
                    case "SI5":
                        UpdateSI5InputAssignment(valueProp[1], this.sc27ParamsDefaultValue);
                        break;
                    case "SI6":
                        UpdateSI6InputAssignment(valueProp[1], this.sc27ParamsDefaultValue);
                        break;
                    case "SI7":
                        // SI7 is the only input that does not use the sc27 default.
                        UpdateSI7InputAssignment(valueProp[1], this.sc13DefaultValue);
                        break;
                    case "SQ1":
                        // The dictionary indexer throws KeyNotFoundException if the defaults lack
                        // this key or were never loaded.
                        UpdateSQ1InputAssignment(valueProp[1], this.soParamsDefaultValue["SQ1"]);
                        break;
                    case "SQ2_A":
                        UpdateSQ2aInputAssignment(valueProp[1], this.soParamsDefaultValue["SQ2_A"]);
                        break;
                    case "SQ2_B":
                        UpdateSQ2bInputAssignment(valueProp[1], this.soParamsDefaultValue["SQ2_B"]);
                        break;
                    case "SQ3":
                        UpdateSQ3InputAssignment(valueProp[1], this.soParamsDefaultValue["SQ3"]);
                        break;
                }

            }
        }

        /// <summary>
        /// A null assignment is ignored, but a null default is passed on as it is. If
        /// dsM_SafetyInputs1 is not found, the as-cast gives null and the call throws
        /// NullReferenceException. Like every per-pin updater here, this method has no UI-thread
        /// check, so callers must already be on the UI thread.
        /// </summary>
        public void UpdateSI1InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI1Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern as UpdateSI1InputAssignment, for SI2.
        /// </summary>
        public void UpdateSI2InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI2Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for SI3.
        /// </summary>
        public void UpdateSI3InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI3Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for SI4.
        /// </summary>
        public void UpdateSI4InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI4Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for SI5.
        /// </summary>
        public void UpdateSI5InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI5Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for SI6.
        /// </summary>
        public void UpdateSI6InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI6Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for SI7, which receives the sc13 default from the dispatcher.
        /// </summary>
        public void UpdateSI7InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs).SI7Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Output pins go to dsM_SafetyOutputs1 instead of the input control. Otherwise this works
        /// like UpdateSI1InputAssignment.
        /// </summary>
        public void UpdateSQ1InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs).SQ1Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern as UpdateSQ1InputAssignment, for output SQ2_A.
        /// </summary>
        public void UpdateSQ2aInputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs).SQ2AAssignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for output SQ2_B.
        /// </summary>
        public void UpdateSQ2bInputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs).SQ2BAssignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Same pattern, for output SQ3.
        /// </summary>
        public void UpdateSQ3InputAssignment(string value, String defaultValue)
        {
            if (value != null)
            {
                (GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs).SQ3Assignment(value, defaultValue);
            }
        }

        /// <summary>
        /// Reads the SIWA mask once at build time. Later values can be pushed in through the public
        /// UpdateSiwAPinLayoutStatus.
        /// </summary>
        private void GetSiwAPinLayout()
        {
            object value = hmiPresenter.GetInfo("GetSiwAPinLayoutFunctionStatus");
            UpdateSiwAPinLayoutStatus(value);
        }

        public void UpdateSiwAPinLayoutStatus(Object value)
        {
            if (value != null)
            {
                // The number is parsed as Int64, and its 8 bytes become a 64-bit BitArray with bit
                // 0 as the least significant bit of byte 0. For example, "5" sets bits 0 and 2. A
                // value that is not an integer makes Int64.Parse throw, and nothing is updated.
                System.Collections.BitArray siwaDataArray = new BitArray(BitConverter.GetBytes(Int64.Parse(value.ToString())));
                // Parsing runs on the calling thread, and only the decoded array is handed to the
                // UI step.
                UpdateSiwaStatusUI(siwaDataArray);
            }
        }

        /// <summary>
        /// Update SIWA Monitoring Pins and Status Pins
        /// </summary>
        private void UpdateSiwaStatusUI(BitArray siwaDataArray)
        {
            // Calls from a worker thread are re-posted to the UI thread. If the handle does not
            // exist yet, there is nothing to post to, so the update runs on the calling thread.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                // BeginInvoke queues the same call with the captured array and returns at once, so
                // the caller does not wait for the controls to change.
                this.BeginInvoke(new MethodInvoker(() => { UpdateSiwaStatusUI(siwaDataArray); }));
                return;
            }

            // Neither lookup is null-checked. If either control is missing, the first assignment
            // below throws NullReferenceException.
            CommonSafetyPanel.Display.DSM.DSM_SafetyInputs safetyInput = GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs;
            SafetyDisplayDSM_PinLayout pinLayout = GetDSMPinLayoutControl("safetyDisplayDSM_PinLayout1") as SafetyDisplayDSM_PinLayout;
            // A BitArray built from an Int64 always has 64 bits, so this check passes for any
            // value that parses.
            if (siwaDataArray.Count > 16)
            {
                // Each pin takes one fixed bit, and some bits are skipped. Here pin 24 uses bit 0,
                // pin 22 bit 1, pin 20 bit 3, pin 18 bit 4, pin 16 bit 6, pin 12 bit 8 and pin 14
                // bit 9. The pin layout and the input control receive the same bool, so the two
                // views stay in step.
                pinLayout.StatusPin24BackColor = safetyInput.StatusPin24BackColor = siwaDataArray[0];
                // Example: a mask of 19 (binary 10011) sets bits 0, 1 and 4, so pins 24, 22 and 18
                // become true, and pins 20, 16, 12 and 14 become false.
                pinLayout.StatusPin22BackColor = safetyInput.StatusPin22BackColor = siwaDataArray[1];
                pinLayout.StatusPin20BackColor = safetyInput.StatusPin20BackColor = siwaDataArray[3];
                pinLayout.StatusPin18BackColor = safetyInput.StatusPin18BackColor = siwaDataArray[4];
                pinLayout.StatusPin12BackColor = safetyInput.StatusPin12BackColor = siwaDataArray[8];
                pinLayout.StatusPin16BackColor = safetyInput.StatusPin16BackColor = siwaDataArray[6];
                pinLayout.StatusPin14BackColor = safetyInput.StatusPin14BackColor = siwaDataArray[9];
            }
        }

        /// <summary>
        /// Reads the SIWB mask once at build time, the same way as the SIWA read.
        /// </summary>
        private void GetSiwBPinLayout()
        {
            object value = hmiPresenter.GetInfo("GetSiwBPinLayoutFunctionStatus");
            UpdateSiwBPinLayoutStatus(value);
        }

        public void UpdateSiwBPinLayoutStatus(Object value)
        {
            if (value != null)
            {
                // Parsed the same way as the SIWA mask: Int64 bytes into a 64-bit BitArray, with a
                // non-integer value throwing before any control changes.
                System.Collections.BitArray siwbDataArray = new BitArray(BitConverter.GetBytes(Int64.Parse(value.ToString())));
                UpdateSiwbStatusUI(siwbDataArray);
            }
        }

        /// <summary>
        /// Update SIWB Monitoring Pins and Status Pins
        /// </summary>
        private void UpdateSiwbStatusUI(BitArray siwbDataArray)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                // Re-posts to the UI thread in the same way as the SIWA updater.
                this.BeginInvoke(new MethodInvoker(() => { UpdateSiwbStatusUI(siwbDataArray); }));
                return;
            }

            // SIWB pins are also shown on the input control, next to the SIWA pins.
            CommonSafetyPanel.Display.DSM.DSM_SafetyInputs safetyInput = GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs;
            SafetyDisplayDSM_PinLayout pinLayout = GetDSMPinLayoutControl("safetyDisplayDSM_PinLayout1") as SafetyDisplayDSM_PinLayout;
            if (siwbDataArray.Count > 16)
            {
                // Pin 10 uses bit 0, pin 8 bit 1, pin 6 bit 3 and pin 4 bit 4.
                pinLayout.StatusPin10BackColor = safetyInput.StatusPin10BackColor = siwbDataArray[0];
                // Example: a mask of 24 (binary 11000) sets bits 3 and 4, so pins 6 and 4 become
                // true, and pins 10 and 8 become false.
                pinLayout.StatusPin8BackColor = safetyInput.StatusPin8BackColor = siwbDataArray[1];
                pinLayout.StatusPin6BackColor = safetyInput.StatusPin6BackColor = siwbDataArray[3];
                pinLayout.StatusPin4BackColor = safetyInput.StatusPin4BackColor = siwbDataArray[4];
            }
        }

        /// <summary>
        /// Reads the SQWA mask once at build time.
        /// </summary>
        private void GetSqwAPinLayout()
        {
            object value = hmiPresenter.GetInfo("GetSqwAPinLayoutFunctionStatus");
            UpdateSQWAPinLayoutStatus(value);
        }

        public void UpdateSQWAPinLayoutStatus(Object value)
        {
            if (value != null)
            {
                System.Collections.BitArray sqwaDataArray = new BitArray(BitConverter.GetBytes(Int64.Parse(value.ToString())));
                // The mask is decoded exactly as the input masks are, but it is written to the
                // output control.
                UpdateSqwAStatusUI(sqwaDataArray);
            }
        }

        /// <summary>
        /// Update SQWA Monitoring Pins and Status Pins
        /// </summary>
        private void UpdateSqwAStatusUI(BitArray sqwaDataArray)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                // Re-posts to the UI thread in the same way as the input updaters.
                this.BeginInvoke(new MethodInvoker(() => { UpdateSqwAStatusUI(sqwaDataArray); }));
                return;
            }

            // Neither lookup is null-checked here either, so a missing output or pin-layout
            // control throws.
            CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs safetyOutput = GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs;
            SafetyDisplayDSM_PinLayout pinLayout = GetDSMPinLayoutControl("safetyDisplayDSM_PinLayout1") as SafetyDisplayDSM_PinLayout;
            if (sqwaDataArray.Count > 16)
            {
                // Pin 21 uses bit 2, pin 23 bit 3 and pin 11 bit 4. Bits 0 and 1 are not read.
                pinLayout.StatusPin21BackColor = safetyOutput.StatusPin21BackColor = sqwaDataArray[2];
                // Example: a mask of 12 (binary 1100) sets bits 2 and 3, so pins 21 and 23 become
                // true and pin 11 becomes false.
                pinLayout.StatusPin23BackColor = safetyOutput.StatusPin23BackColor = sqwaDataArray[3];
                pinLayout.StatusPin11BackColor = safetyOutput.StatusPin11BackColor = sqwaDataArray[4];
            }
        }

        private void GetSqwBPinLayout()
        {
            // Reads the SQWB mask once at build time.
            object value = hmiPresenter.GetInfo("GetSqwBPinLayoutFunctionStatus");
            UpdateSQWBPinLayoutStatus(value);
        }

        public void UpdateSQWBPinLayoutStatus(Object value)
        {
            if (value != null)
            {
                // Decoded the same way as the SQWA mask.
                System.Collections.BitArray sqwaDataArray = new BitArray(BitConverter.GetBytes(Int64.Parse(value.ToString())));
                UpdateSqwBStatusUI(sqwaDataArray);
            }
        }

        /// <summary>
        /// Update SQWB Monitoring Pins and Status Pins
        /// </summary>
        private void UpdateSqwBStatusUI(BitArray sqwaDataArray)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                // Re-posts to the UI thread in the same way as the other pin updaters.
                this.BeginInvoke(new MethodInvoker(() => { UpdateSqwBStatusUI(sqwaDataArray); }));
                return;
            }

            CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs safetyOutput = GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs;
            SafetyDisplayDSM_PinLayout pinLayout = GetDSMPinLayoutControl("safetyDisplayDSM_PinLayout1") as SafetyDisplayDSM_PinLayout;
            if (sqwaDataArray.Count > 16)
            {
                // Pin 15 uses bit 2 and pin 17 uses bit 3.
                pinLayout.StatusPin15BackColor = safetyOutput.StatusPin15BackColor = sqwaDataArray[2];
                // Example: a mask of 4 (binary 100) sets only bit 2, so pin 15 becomes true and
                // pin 17 becomes false.
                pinLayout.StatusPin17BackColor = safetyOutput.StatusPin17BackColor = sqwaDataArray[3];
            }
        }

        private void GetSafetyFunctionStatus()
        {
            // A result that is not a string becomes null, so the update below clears every
            // indicator.
            string value = hmiPresenter.GetInfo("GetSafetyFunctionStatus") as String;
            UpdateSafetyFunctionStatus(value);
        }

        public void UpdateSafetyFunctionStatus(String value)
        {
            // Re-posts to the UI thread, with the value captured in the lambda, like the pin
            // updaters.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateSafetyFunctionStatus(value); }));
                return;
            }
            // All five indicators are cleared first, so at most one is lit afterwards.
            ClearSafetyFunctionStatus(false);
            switch (value)
            {
                // Only codes "0", "3", "5" and "8" light an indicator. Any other value, including
                // null, leaves all of them cleared.
                case "0":
                    SetSafetyFunctionStatus(stoSafetyAssignmentControl, true);
                    break;
                case "3":
                    SetSafetyFunctionStatus(slssafetyAssignmentControl, true);
                    break;
                case "5":
                    SetSafetyFunctionStatus(ss1safetyAssignmentControl, true);
                    break;
                case "8":
                    SetSafetyFunctionStatus(smssafetyAssignmentControl, true);
                    break;
            }
        }

        /// <summary>
        /// Applies the same state to all five indicators. Passing true would light all five.
        /// gdlsafetyAssignmentControl is not among them and is never changed here.
        /// </summary>
        private void ClearSafetyFunctionStatus(bool value)
        {
            SetSafetyFunctionStatus(stoSafetyAssignmentControl, value);
            SetSafetyFunctionStatus(slssafetyAssignmentControl, value);
            SetSafetyFunctionStatus(ss1safetyAssignmentControl, value);
            SetSafetyFunctionStatus(smssafetyAssignmentControl, value);
            SetSafetyFunctionStatus(sbcsafetyAssignmentControl, value);
        }

        /// <summary>
        /// Public and without a UI-thread check. The control argument must not be null, because its
        /// properties are set directly.
        /// </summary>
        public void SetSafetyFunctionStatus(CommonSafetyControls.SafetyAssignmentControl safetyAssignmentControl, Boolean updateRequired)
        {
            if (updateRequired)
            {
                // The active colour is green (50, 173, 60) with no border. The inactive state is
                // white with a single border.
                safetyAssignmentControl.StatusBackColor = Color.FromArgb(50, 173, 60);
                safetyAssignmentControl.StatusBorderStyle = BorderStyle.None;
            }
            else
            {
                safetyAssignmentControl.StatusBackColor = Color.White;
                safetyAssignmentControl.StatusBorderStyle = BorderStyle.FixedSingle;
            }
        }

        private void PopulateDSMDisplaySections()
        {
            // The result of this request is not used.
            hmiPresenter.SendGetInfoRequest("SafetyFunctionsList");
            // If the presenter returns another type, the as-cast stores null, and that null is
            // still passed to the setter below.
            safetyInputInfo = hmiPresenter.SendGetInfoRequest("DirectSafetyMonitoringInputParameters") as Dictionary<String, String[]>;
            // Both assignments go through the same setter, so the second one overwrites the first
            // and the output info is what remains stored.
            UpdatePinLayoutAssignments = safetyInputInfo;
            safetyOutputInfo = hmiPresenter.SendGetInfoRequest("DirectSafetyMonitoringOutputParameters") as Dictionary<String, String[]>;
            UpdatePinLayoutAssignments = safetyOutputInfo;
            object isOnline = hmiPresenter.GetInfo("IsOnline");
            // Goes through SafetyErrorStatus, so a result that is not an object[] with at least
            // two items leaves the error label and icon as they are.
            SafetyErrorStatus = hmiPresenter.GetInfo("GetActiveError");
            // This cast throws if the presenter returns null for IsOnline.
            btnDisplayErrorMessage.Enabled = (Boolean)isOnline;
        }

        /// <summary>
        /// This property is write-only in effect, because the getter always returns null. The
        /// setter stores the value only when the pin layout control is present.
        /// </summary>
        public Object UpdatePinLayoutAssignments

        {
            // Always returns null, whatever value was last set.
            get
            {
                return null;
            }
            internal set
            {
                // The control is looked up by its Name inside tableLayoutPanel1. The lookup
                // returns null if a rename breaks this link.
                if (GetDSMPinLayoutControl("safetyDisplayDSM_PinLayout1") != null)
                {
                    tempPinLayoutValue = value;
                }
            }
        }

        /// <summary>
        /// Private wrappers. Each read creates and returns a new bitmap.
        /// </summary>
        Bitmap GetDisplayPinLayout
        {
            get
            {
                return GetPinLayout();
            }
        }

        Bitmap GetDisplaySafetyInputLayout
        {
            get
            {
                return GetSafetyInputLayout();
            }
        }

        Bitmap GetDisplaySafetyOutputLayout
        {
            get
            {
                return GetSafetyOutputLayout();
            }
        }

        /// <summary>
        /// This renders the off-screen template control, not the one shown on the panel. Each call
        /// makes a new Bitmap, and the caller owns and disposes it.
        /// </summary>
        private Bitmap GetPinLayout()
        {
            // The bitmap takes the template's current Width and Height. A width or height of zero
            // makes the Bitmap constructor throw ArgumentException.
            Bitmap bmp = new Bitmap(tempPinLayoutControl.Width, tempPinLayoutControl.Height);
            // Renders the whole control into the bitmap, starting at the top-left corner.
            tempPinLayoutControl.DrawToBitmap(bmp, new Rectangle(0, 0, tempPinLayoutControl.Width, tempPinLayoutControl.Height));
            return bmp;
        }

        private Bitmap GetSafetyInputLayout()
        {
            // Same rendering as GetPinLayout, for the input template.
            Bitmap bmp = new Bitmap(this.tempDSM_SafetyInputs.Width, this.tempDSM_SafetyInputs.Height);
            tempDSM_SafetyInputs.DrawToBitmap(bmp, new Rectangle(0, 0, this.tempDSM_SafetyInputs.Width, this.tempDSM_SafetyInputs.Height));
            return bmp;
        }

        private Bitmap GetSafetyOutputLayout()
        {
            // Same rendering, for the output template.
            Bitmap bmp = new Bitmap(this.tempDSM_SafetyOutputs.Width, this.tempDSM_SafetyOutputs.Height);
            tempDSM_SafetyOutputs.DrawToBitmap(bmp, new Rectangle(0, 0, this.tempDSM_SafetyOutputs.Width, this.tempDSM_SafetyOutputs.Height));
            return bmp;
        }

        /// <summary>
        /// Update Safety Cantrols based on Online/Offline
        /// </summary>
        public override void SynchronizedStateChanged(bool online)
        {
            // The error-history button is usable only while the drive is online.
            btnDisplayErrorMessage.Enabled = online;
            // This handler sets controls directly without an InvokeRequired check, so it must be
            // called on the UI thread.
            if (!online)
            {
                // When the drive goes offline, the active error is replaced by the "no active
                // error" text and the warning icon is hidden.
                lblErrorDescription.Text = CommonSafetyPanel.Properties.Resources.NoActiveError;
                pictureBox1.Visible = false;
                // The pin and assignment reset re-posts itself to the UI thread if needed, while
                // the label, icon and button above are set directly.
                UpdateMonitoringInputStatusOffline();
            }
            else
            {
                // When the drive comes back online, the function and I/O assignment state is
                // re-read from the presenter.
                GetSafetyFunctionStatus();
                // The pin bit masks and the active error are not re-read here, so pins cleared
                // while offline stay false until new masks are pushed through the PinLayoutStatus
                // methods.
                UpdateSafetyIOAssignmentStatus();
            }
        }

        /// <summary>
        /// Update Monitoring Input Status Offline
        /// </summary>
        private void UpdateMonitoringInputStatusOffline()
        {
            // Re-posts to the UI thread, the same as the pin updaters.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpdateMonitoringInputStatusOffline(); }));
                return;
            }

            CommonSafetyPanel.Display.DSM.DSM_SafetyInputs safetyInput = GetDSMIOControl("dsM_SafetyInputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyInputs;
            CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs safetyOutput = GetDSMIOControl("dsM_SafetyOutputs1") as CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs;
            SafetyDisplayDSM_PinLayout pinLayout = GetDSMPinLayoutControl("safetyDisplayDSM_PinLayout1") as SafetyDisplayDSM_PinLayout;

            // The reset needs both the input and pin-layout controls. The output control is used
            // as well, but it is not checked here.
            if (safetyInput != null && pinLayout != null)
            {
                // All eleven input pins written by the SIWA and SIWB decoders are turned off, on
                // both the input control and the pin layout.
                safetyInput.StatusPin4BackColor = pinLayout.StatusPin4BackColor = false;
                safetyInput.StatusPin6BackColor = pinLayout.StatusPin6BackColor = false;
                safetyInput.StatusPin8BackColor = pinLayout.StatusPin8BackColor = false;
                safetyInput.StatusPin10BackColor = pinLayout.StatusPin10BackColor = false;
                safetyInput.StatusPin12BackColor = pinLayout.StatusPin12BackColor = false;
                safetyInput.StatusPin14BackColor = pinLayout.StatusPin14BackColor = false;
                safetyInput.StatusPin16BackColor = pinLayout.StatusPin16BackColor = false;
                safetyInput.StatusPin18BackColor = pinLayout.StatusPin18BackColor = false;
                safetyInput.StatusPin20BackColor = pinLayout.StatusPin20BackColor = false;
                safetyInput.StatusPin22BackColor = pinLayout.StatusPin22BackColor = false;
                safetyInput.StatusPin24BackColor = pinLayout.StatusPin24BackColor = false;

                // These five output pins are the ones the SQWA decoder (21, 23, 11) and the SQWB
                // decoder (15, 17) write.
                safetyOutput.StatusPin11BackColor = pinLayout.StatusPin11BackColor = false;
                safetyOutput.StatusPin15BackColor = pinLayout.StatusPin15BackColor = false;
                safetyOutput.StatusPin17BackColor = pinLayout.StatusPin17BackColor = false;
                safetyOutput.StatusPin21BackColor = pinLayout.StatusPin21BackColor = false;
                safetyOutput.StatusPin23BackColor = pinLayout.StatusPin23BackColor = false;

                // The assignments go back to the same defaults that BuildLayout loaded. The
                // defaults are null if BuildLayout has not run yet.
                safetyInput.ClearInputAssignment = this.sc27ParamsDefaultValue;
                safetyInput.ClearSI7Assignment = this.sc13DefaultValue;
                safetyOutput.ClearOutputAssignment(this.soParamsDefaultValue);
                // All five safety-function indicators are cleared as well, so the panel shows no
                // active function while offline.
                ClearSafetyFunctionStatus(false);
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // The parent panel is resized to match the container, so collapsing a section lets the
            // flow layout close the gap.
            CommonSafetyControls.src.customSplitContainer cSpliter = sender as CommonSafetyControls.src.customSplitContainer;
            if (cSpliter != null)
            {
                // The designer places both split containers inside panels, so Parent is set when
                // the resize events fire.
                cSpliter.Parent.Size = cSpliter.Size;
            }
        }

        private void btnDisplayErrorMessage_Click(object sender, EventArgs e)
        {
            // Fetched on every click, so the dialog gets the details current at that moment.
            var errorDetails = this.hmiPresenter.GetInfo("SafetyErrorMessage");
            // The action request carries [dialog key, error details] for the "ShowDialog" handler.
            Object[] displayErrorContenet = new Object[2] { "SafetyErrorHistory", errorDetails };
            hmiPresenter.SendPerformActionRequest("ShowDialog", displayErrorContenet);
        }

        /// <summary>
        /// Each assignment reads a getter that renders a fresh bitmap, so this produces three new
        /// images per call.
        /// </summary>
        public void UpdateDPImageToBitmap()
        {
            // The three images are rendered from the off-screen templates, not from the controls
            // shown on the panel.
            DisplayProperties.PinLayoutImage = GetDisplayPinLayout;
            DisplayProperties.SafetyInputLayoutImage = GetDisplaySafetyInputLayout;
            DisplayProperties.SafetyOutputLayoutImage = GetDisplaySafetyOutputLayout;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and this branch
            // is skipped. Child controls are disposed through the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. It creates the child controls, sets the Names that the lookups
        /// depend on (dsM_SafetyInputs1, dsM_SafetyOutputs1 and safetyDisplayDSM_PinLayout1), wires
        /// the Click and SizeChanged handlers, and applies sizes and positions from the resources.
        /// Layout is suspended during setup and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyDisplayDSMPanel));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlErrorSafetyFunc = new System.Windows.Forms.Panel();
            this.btnDisplayErrorMessage = new System.Windows.Forms.Button();
            this.sbcsafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.gdlsafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.slssafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.smssafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
            this.stoSafetyAssignmentControl = new CommonSafetyControls.SafetyAssignmentControl();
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
            this.safetyAssignmentControl1 = new CommonSafetyControls.SafetyAssignmentControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.safetyDisplayDSM_PinLayout1 = new SafetyDisplayDSM_PinLayout();
            this.dsM_SafetyOutputs1 = new CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs();
            this.dsM_SafetyInputs1 = new CommonSafetyPanel.Display.DSM.DSM_SafetyInputs();
            this.safetyAssignmentControl2 = new CommonSafetyControls.SafetyAssignmentControl();
            this.safetyAssignmentControl3 = new CommonSafetyControls.SafetyAssignmentControl();
            this.ioAssigned = new CommonSafetyControls.SafetyAssignmentControl();
            this.customSplitContainer2 = new CommonSafetyControls.src.customSplitContainer();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlErrorSafetyFunc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSafetyModuleStatus.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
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
            this.pnlErrorSafetyFunc.Controls.Add(this.stoSafetyAssignmentControl);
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
            this.btnDisplayErrorMessage.BackgroundImage = CommonSafetyPanel.Properties.Resources.Report;
            resources.ApplyResources(this.btnDisplayErrorMessage, "btnDisplayErrorMessage");
            this.btnDisplayErrorMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDisplayErrorMessage.FlatAppearance.BorderSize = 0;
            this.btnDisplayErrorMessage.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnDisplayErrorMessage.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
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
            this.sbcsafetyAssignmentControl.Tag = "SBC";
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
            this.gdlsafetyAssignmentControl.Tag = "GDL";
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
            this.slssafetyAssignmentControl.Tag = "SLS";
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
            this.smssafetyAssignmentControl.Tag = "SMS";
            // 
            // stoSafetyAssignmentControl
            // 
            this.stoSafetyAssignmentControl.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.stoSafetyAssignmentControl.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.stoSafetyAssignmentControl.AssignmentDescription = "Safety Function GDL";
            this.stoSafetyAssignmentControl.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stoSafetyAssignmentControl.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.stoSafetyAssignmentControl.AssignmentLabelHeight = 19;
            this.stoSafetyAssignmentControl.AssignmentLabelVisible = false;
            this.stoSafetyAssignmentControl.AssignmentLabelWidth = 255;
            resources.ApplyResources(this.stoSafetyAssignmentControl, "stoSafetyAssignmentControl");
            this.stoSafetyAssignmentControl.Name = "stoSafetyAssignmentControl";
            this.stoSafetyAssignmentControl.StatusBackColor = System.Drawing.Color.White;
            this.stoSafetyAssignmentControl.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.stoSafetyAssignmentControl.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.stoSafetyAssignmentControl.StatusLabelHeight = 30;
            this.stoSafetyAssignmentControl.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.stoSafetyAssignmentControl.StatusLabelVisible = true;
            this.stoSafetyAssignmentControl.StatusLabelWidth = 30;
            this.stoSafetyAssignmentControl.StatusText = "";
            this.stoSafetyAssignmentControl.Tag = "SS2";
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
            this.ss1safetyAssignmentControl.Tag = "SS1";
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
            this.pictureBox1.Image = CommonSafetyPanel.Properties.Resources.Exclamation2;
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
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyAssignmentControl1);
            this.pnlSafetyModuleStatus.Controls.Add(this.tableLayoutPanel1);
            this.pnlSafetyModuleStatus.Controls.Add(this.dsM_SafetyOutputs1);
            this.pnlSafetyModuleStatus.Controls.Add(this.dsM_SafetyInputs1);
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyAssignmentControl2);
            this.pnlSafetyModuleStatus.Controls.Add(this.safetyAssignmentControl3);
            this.pnlSafetyModuleStatus.Controls.Add(this.ioAssigned);
            this.pnlSafetyModuleStatus.Controls.Add(this.customSplitContainer2);
            resources.ApplyResources(this.pnlSafetyModuleStatus, "pnlSafetyModuleStatus");
            this.pnlSafetyModuleStatus.Name = "pnlSafetyModuleStatus";
            // 
            // safetyAssignmentControl1
            // 
            this.safetyAssignmentControl1.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.safetyAssignmentControl1.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl1.AssignmentDescription = "Assigned";
            this.safetyAssignmentControl1.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.safetyAssignmentControl1.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl1.AssignmentLabelHeight = 22;
            this.safetyAssignmentControl1.AssignmentLabelVisible = true;
            this.safetyAssignmentControl1.AssignmentLabelWidth = 180;
            resources.ApplyResources(this.safetyAssignmentControl1, "safetyAssignmentControl1");
            this.safetyAssignmentControl1.Name = "safetyAssignmentControl1";
            this.safetyAssignmentControl1.StatusBackColor = System.Drawing.Color.FromArgb(228, 127, 0);
            this.safetyAssignmentControl1.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl1.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.safetyAssignmentControl1.StatusLabelHeight = 25;
            this.safetyAssignmentControl1.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.safetyAssignmentControl1.StatusLabelVisible = true;
            this.safetyAssignmentControl1.StatusLabelWidth = 25;
            this.safetyAssignmentControl1.StatusText = "";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.safetyDisplayDSM_PinLayout1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // safetyDisplayDSM_PinLayout1
            // 
            this.safetyDisplayDSM_PinLayout1.AllowModification = false;
            resources.ApplyResources(this.safetyDisplayDSM_PinLayout1, "safetyDisplayDSM_PinLayout1");
            this.safetyDisplayDSM_PinLayout1.BackColor = System.Drawing.SystemColors.Control;
            this.safetyDisplayDSM_PinLayout1.BaseWizard = null;
            this.safetyDisplayDSM_PinLayout1.CanBeClosed = false;
            this.safetyDisplayDSM_PinLayout1.Description = null;
            this.safetyDisplayDSM_PinLayout1.DisplayWarningBeforeClosing = false;
            this.safetyDisplayDSM_PinLayout1.HasAdvancePage = false;
            this.safetyDisplayDSM_PinLayout1.HasMultipleAdvancePage = false;
            this.safetyDisplayDSM_PinLayout1.Id = null;
            this.safetyDisplayDSM_PinLayout1.Image = null;
            this.safetyDisplayDSM_PinLayout1.IsAdvancePage = false;
            this.safetyDisplayDSM_PinLayout1.IsPageEnabled = false;
            this.safetyDisplayDSM_PinLayout1.Name = "safetyDisplayDSM_PinLayout1";
            this.safetyDisplayDSM_PinLayout1.PagePanelId = null;
            this.safetyDisplayDSM_PinLayout1.PageTitle = null;
            this.safetyDisplayDSM_PinLayout1.PanelContainerOwner = null;
            this.safetyDisplayDSM_PinLayout1.PropertyObjectType = null;
            this.safetyDisplayDSM_PinLayout1.PSBackColor.AttributeName = "";
            this.safetyDisplayDSM_PinLayout1.PSBackColor.AttributeType = "";
            this.safetyDisplayDSM_PinLayout1.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.safetyDisplayDSM_PinLayout1.PSVisible.AttributeName = "";
            this.safetyDisplayDSM_PinLayout1.PSVisible.AttributeType = "";
            this.safetyDisplayDSM_PinLayout1.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.safetyDisplayDSM_PinLayout1.PSWidgetIdentifer.AttributeName = "";
            this.safetyDisplayDSM_PinLayout1.PSWidgetIdentifer.AttributeType = "";
            this.safetyDisplayDSM_PinLayout1.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.safetyDisplayDSM_PinLayout1.Title = null;
            this.safetyDisplayDSM_PinLayout1.WizardContext = null;
            // 
            // dsM_SafetyOutputs1
            // 
            resources.ApplyResources(this.dsM_SafetyOutputs1, "dsM_SafetyOutputs1");
            this.dsM_SafetyOutputs1.Name = "dsM_SafetyOutputs1";
            // 
            // dsM_SafetyInputs1
            // 
            resources.ApplyResources(this.dsM_SafetyInputs1, "dsM_SafetyInputs1");
            this.dsM_SafetyInputs1.Name = "dsM_SafetyInputs1";
            // 
            // safetyAssignmentControl2
            // 
            this.safetyAssignmentControl2.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.safetyAssignmentControl2.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.safetyAssignmentControl2.AssignmentDescription = "0V";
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
            // ioAssigned
            // 
            this.ioAssigned.AssignmentBackColor = System.Drawing.SystemColors.Control;
            this.ioAssigned.AssignmentBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ioAssigned.AssignmentDescription = "24V";
            this.ioAssigned.AssignmentDescTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ioAssigned.AssignmentForeColor = System.Drawing.SystemColors.ControlText;
            this.ioAssigned.AssignmentLabelHeight = 22;
            this.ioAssigned.AssignmentLabelVisible = true;
            this.ioAssigned.AssignmentLabelWidth = 125;
            resources.ApplyResources(this.ioAssigned, "ioAssigned");
            this.ioAssigned.Name = "ioAssigned";
            this.ioAssigned.StatusBackColor = System.Drawing.Color.FromArgb(0, 135, 205);
            this.ioAssigned.StatusBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ioAssigned.StatusForeColor = System.Drawing.SystemColors.ControlText;
            this.ioAssigned.StatusLabelHeight = 25;
            this.ioAssigned.StatusLabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ioAssigned.StatusLabelVisible = true;
            this.ioAssigned.StatusLabelWidth = 25;
            this.ioAssigned.StatusText = "";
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
            // SafetyDisplayDSMPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SafetyDisplayDSMPanel";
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
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Null in this class, because InitializeComponent never creates it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pnlErrorSafetyFunc;
        /// <summary>
        /// Lit when the safety function code is "5".
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl ss1safetyAssignmentControl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private CommonSafetyControls.CurvedPanelControl curvedPanelControl2;
        private System.Windows.Forms.Label lblErrorDescription;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CommonSafetyControls.src.customSplitContainer customSplitContainer1;
        /// <summary>
        /// Created and placed by the designer, but no code in this class changes its state.
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl gdlsafetyAssignmentControl;
        /// <summary>
        /// Lit when the safety function code is "3".
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl slssafetyAssignmentControl;
        /// <summary>
        /// Lit when the safety function code is "8".
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl smssafetyAssignmentControl;
        /// <summary>
        /// Lit when the safety function code is "0".
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl stoSafetyAssignmentControl;
        /// <summary>
        /// Only ever cleared by ClearSafetyFunctionStatus. No function code lights it.
        /// </summary>
        private CommonSafetyControls.SafetyAssignmentControl sbcsafetyAssignmentControl;
        private System.Windows.Forms.Panel pnlSafetyModuleStatus;
        private CommonSafetyControls.src.customSplitContainer customSplitContainer2;
        private CommonSafetyControls.SafetyAssignmentControl safetyAssignmentControl3;
        private CommonSafetyControls.SafetyAssignmentControl safetyAssignmentControl1;
        private CommonSafetyControls.SafetyAssignmentControl ioAssigned;
        private CommonSafetyControls.SafetyAssignmentControl safetyAssignmentControl2;
        /// <summary>
        /// Enabled from IsOnline at build time and from SynchronizedStateChanged afterwards.
        /// </summary>
        private System.Windows.Forms.Button btnDisplayErrorMessage;
        /// <summary>
        /// Found at run time by its Name, dsM_SafetyOutputs1, inside pnlSafetyModuleStatus.
        /// </summary>
        private CommonSafetyPanel.Display.DSM.DSM_SafetyOutputs dsM_SafetyOutputs1;
        /// <summary>
        /// Direct parent of the pin layout control. GetDSMPinLayoutControl searches only this
        /// panel.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The live pin layout, reached by Name through tableLayoutPanel1, not through this field.
        /// </summary>
        private SafetyDisplayDSM_PinLayout safetyDisplayDSM_PinLayout1;
        /// <summary>
        /// The live input control, reached by Name through pnlSafetyModuleStatus, not through this
        /// field.
        /// </summary>
        private CommonSafetyPanel.Display.DSM.DSM_SafetyInputs dsM_SafetyInputs1;
    }
}

	/*
	 * Runs the topology panel's reference filtering: a voltage or current choice reads the other
	 * filter controls, asks referenceFilterUtility for matching references, and refills the
	 * reference list and the remaining option combos from the result.
	 * BuildReferenceFilteringObjects loads the binary configuration file. In create mode it then
	 * offers every family; in modify mode it restores the presenter's previous selection into
	 * family, firmware, voltage, reference, option boards and device name. The CheckIfModify
	 * helpers compare the controls with the saved _lastSelectedData and raise
	 * showPartialFactoryMsg on the first modify-mode change. Entry points called off the UI thread
	 * re-post themselves with BeginInvoke, and ChangeComboItems rebuilds the bound option-board
	 * lists in place.
	 */
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using GUILibrary.Controls.WindowsForms;
	using GUILibrary.Controls.WindowsForms.CollapsablePanel;
	using CommonServicesPresenter.DriveIdentificationChange;
	using HMIDeviceLibrary.TopologyPanel;

	namespace MiviRia.TopologyPanel
	{
	    /// <summary>
	    /// Fortis Creation Topology HMI
	    /// </summary>
	    public partial class FortisTopology : TopologyHMIPanel
	    {

	        #region Private Methods        

	        /// <summary>
	        /// Sets the filter for voltage.
	        /// </summary>
	        /// <param name="sender">The sender.</param>
	        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	        private void SetFilterForVoltage(object sender, EventArgs e)
	        {
	            // Runs before any control is reset, so the comparison with _lastSelectedData sees
	            // the radio button that was just clicked; in modify mode a changed voltage raises
	            // showPartialFactoryMsg.
	            CheckIfModifyTopologyCreationForVoltage(sender);

	            // If the radio button checked changes reset the Power Combobox
	            RadioButton rb = sender as RadioButton;

	            // Only a RadioButton sender is filtered; any other sender skips this block and
	            // goes straight to the power label update and label visibility at the end.
	            if (rb != null)
	            {
	                // The button's text is the voltage and its Tag the phase; together they make
	                // up the "Text/Tag" string stored in _lastSelectedData.Voltage, and Tag must
	                // be non-null because ToString is called on it.
	                var voltageSelection = rb.Text;
	                var phaseSelction = rb.Tag.ToString();
	                ClearAllVoltageSelections();

	                // ClearAllFilters runs in both modes and resets the voltage, power, current,
	                // firmware and IP selections.
	                if (IsCreateModeActivated)
	                {
	                    ClearAllFilters();
	                }
	                else
	                {
	                    ClearAllFilters();

	                    // Reset the Power and current selection as the selection will change on voltage selection in modify flow 
	                    cmbBoxPower.SelectedItem = null;
	                    cmbBoxCurrent.SelectedItem = null;
	                }

	                // ClearAllFilters unchecked every voltage button, including this one, so the
	                // sender is checked again here; without this no voltage would read as selected
	                // when the filters are collected below.
	                rb.Checked = true;

	                ///// In case 600V, In Modify mode, UI control radioButton HP should be shown instead of kW
	                ///// Else kW is shown
	                if (voltageSelection != null && voltageSelection.Equals("600V"))
	                {   
	                    // For 600V the HP unit is shown, enabled and selected and kW is hidden;
	                    // ToggleDisplayKWtoHP is then called with null arguments to refresh the
	                    // power display for the chosen unit.
	                    rdBtnHP.Visible = true;
	                    rdBtnHP.Enabled = true;
	                    rdBtnHP.Checked = true;
	                    rdBtnKW.Checked = false;
	                    rdBtnKW.Visible = false;
	                    ToggleDisplayKWtoHP(null, null);
	                }
	                else
	                {   
	                    // Every other voltage selects and shows kW; the HP button's visibility is
	                    // left as it was.
	                    rdBtnKW.Checked = true;
	                    rdBtnKW.Visible = true;
	                    rdBtnKW.Enabled = true;
	                    ToggleDisplayKWtoHP(null, null);
	                }

	                // Reads the remaining filters after the reset. Power comes back as [value,
	                // unit], with the unit "Power" for kW or "HP"; the other filters return one
	                // string each, empty when nothing is selected.
	                var powerSelection = CheckForSelectionOfPower();
	                var currentSelection = CheckForSelectionOfCurrent();
	                var familySelection = CheckForSelectionOfFamily();
	                var ipSelection = CheckForSelectionOfIp();

	                // The utility returns the references matching every filter; a null result
	                // leaves the reference list and option combos untouched.
	                var references = referenceFilterUtility.SetReferencesBasedOnVoltage(
	                    familySelection,
	                    voltageSelection,
	                    phaseSelction,
	                    powerSelection[0],
	                    powerSelection[1],
	                    currentSelection,
	                    ipSelection);
	                if (_fortisTopologyHmiPresenter != null)
	                {
	                    // The presenter receives CREATE_TOPOLOGY_BTN_MANAGEMENT with false on
	                    // every voltage change, whether or not any reference matched.
	                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
	                }

	                if (references != null)
	                {
	                    // The filtered list refills the reference list box and then the power,
	                    // current and IP combos, each of which is given the selection read before
	                    // the lookup.
	                    PopulateReferencesBasedOnFilteredList(references);
	                    PopulatePowerOptionsBasedOnReference(references, powerSelection[0], powerSelection[1]);
	                    PopulateCurrentOptionsBasedOnReference(references, currentSelection);
	                    PopulateIpOptionsBasedOnReference(references, ipSelection);
	                    // An empty selection clears the search box and highlight label without
	                    // running ChangeReferenceName; the search text turns red when no reference
	                    // matched.
	                    SetReferenceSelection(string.Empty);

	                    // When references matched, the voltage part of the reference label is
	                    // updated; when none matched, that label shows "**".
	                    if (lstBox.Items.Count > 0)
	                    {
	                        UpdateReferenceSelectionBasedOnVoltage(voltageSelection);
	                    }
	                    else
	                    {
	                        lblReferenceVoltageSelection.Text = "**";
	                    }
	                }

	                // CheckForSingleReference and the voltage label update run even when the
	                // lookup returned null.
	                CheckForSingleReference();
	                UpdateReferenceSelectionBasedOnVoltage(rb.Text);
	            }

	            // Takes the unit for the power label from the selected power text. "kW" is tested
	            // first, so text that contains both markers counts as kW, and text that contains
	            // neither passes an empty unit.
	            string powerSelection1 = "";
	            if (cmbBoxPower.SelectedItem != null)
	            {
	                if (cmbBoxPower.SelectedItem.ToString().Contains("kW"))
	                {
	                    powerSelection1 = "kW";
	                }
	                else if (cmbBoxPower.SelectedItem.ToString().Contains("HP"))
	                {
	                    powerSelection1 = "HP";
	                }

	                UpdateReferenceSelectionBasedOnPower(cmbBoxPower.SelectedItem.ToString(), powerSelection1);
	            }
	            // True shows the separate voltage, hardware, power and reference part labels and
	            // hides the single highlight label.
	            ManageVisibilityOfReferenceSelectionLabels(true);
	            
	        }

	        /// <summary>
	        /// Sets the filter for current.
	        /// </summary>
	        /// <param name="sender">The sender.</param>
	        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	        private void SetFilterForCurrent(object sender, EventArgs e)
	        {
	            // Compares the combo's new value with the saved field chosen by its Tag; in modify
	            // mode a difference raises showPartialFactoryMsg.
	            CheckIfModifyTopologyCreation(sender);

	            var powerSelection = CheckForSelectionOfPower();
	            // Voltage comes back as [text, tag] of the checked button, or as two empty strings
	            // when no voltage button is checked.
	            var voltageSelection = CheckForSelectionOfVoltage();
	            var familySelection = CheckForSelectionOfFamily();
	            var ipSelection = CheckForSelectionOfIp();

	            ComboBox cb = sender as ComboBox;

	            if (cb != null)
	            {
	                // cb.SelectedItem must be non-null here because ToString is called on it. Only
	                // the reference list and the power and IP combos are refilled; the current
	                // combo keeps its items.
	                var references = referenceFilterUtility.SetReferencesBasedOnCurrent(
	                    familySelection,
	                    voltageSelection[0],
	                    voltageSelection[1],
	                    powerSelection[0],
	                    powerSelection[1],
	                    cb.SelectedItem.ToString(),
	                    ipSelection);
	                if (_fortisTopologyHmiPresenter != null)
	                {
	                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
	                }

	                if (references != null)
	                {
	                    PopulateReferencesBasedOnFilteredList(references);
	                    PopulatePowerOptionsBasedOnReference(references, powerSelection[0], powerSelection[1]);
	                    PopulateIpOptionsBasedOnReference(references, ipSelection);
	                    SetReferenceSelection(string.Empty);
	                }
	            }

	            // Runs whether or not the sender was a ComboBox and whether or not references came
	            // back.
	            CheckForSingleReference();
	        }


	        /// <summary>
	        /// Populate all information based on last selection.
	        /// </summary>
	        /// <param name="lastSelectedReferenceData">The last selected reference data.</param>
	        private void PopulateAllInformationBasedOnLastSelection(SelectedReferenceData lastSelectedReferenceData)
	        {
	            // Rebuilds the reference list from family and firmware version alone. The unit
	            // argument is "Power", the same marker CheckForSelectionOfPower uses for kW, and
	            // every other filter argument is empty.
	            List<ReferenceInfo> references = referenceFilterUtility.SetReferencesBasedOnFirmware(lastSelectedReferenceData.Family, lastSelectedReferenceData.Version, "", "", "", "Power", "", "");
	            if (references != null)
	            {
	                PopulateReferencesBasedOnFilteredList(references);
	            }

	            // The reference list filled above must exist before SetSelectedReference runs,
	            // because that method selects only items already in lstBox; option boards and the
	            // device name are restored last.
	            SetFirmwareVersionOnLastSelection(lastSelectedReferenceData.Version);
	            PopulateVoltageOptionsBasedOnFamily(lastSelectedReferenceData.Family);
	            SetSelectedReference(lastSelectedReferenceData.Reference);

	            // APM families go through SetAPMVolt, which checks a button without clearing the
	            // others; all other families clear first and map a wider set of voltage strings.
	            // Family must be non-null for Equals.
	            if (lastSelectedReferenceData.Family.Equals("APMStandard")||
	                lastSelectedReferenceData.Family.Equals("APMLowHarmonic"))
	            {
	                SetAPMVolt(lastSelectedReferenceData.Voltage);
	            }
	            else
	            {
	                SetVoltageBasedOnLastSelection(lastSelectedReferenceData.Voltage);
	            }

	            // Populate Option board based selection
	            SetOptionBoardBasedOnLastSelection(lastSelectedReferenceData.OptionBoard1, lastSelectedReferenceData.OptionBoard2, lastSelectedReferenceData.OptionBoard3);

	            // Populate Device Name based selection
	            SetDeviceNameBasedOnLastSelection(lastSelectedReferenceData.DeviceName);

	            // The family panel is disabled once the previous selection has been restored, so
	            // the family cannot be changed.
	            pnlFamily.Enabled = false;
	        }

	        /// <summary>
	        /// Sets the firmware version on last selection.
	        /// </summary>
	        /// <param name="firmwareVersion">The firmware version.</param>
	        private void SetFirmwareVersionOnLastSelection(string firmwareVersion)
	        {
	            // When called from a non-UI thread, the method re-posts itself with BeginInvoke
	            // and returns at once; the selection happens later on the UI thread.
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.SetFirmwareVersionOnLastSelection(firmwareVersion);
	                }
	                );
	            }
	            else
	            {
	                // Set the last selected firmware version
	                if (firmwareVersion != null && cmbBoxVersion.Items.Contains(firmwareVersion))
	                {
	                    // A null version, or one not present in cmbBoxVersion, leaves the current
	                    // selection unchanged.
	                    cmbBoxVersion.SelectedItem = firmwareVersion;
	                }
	            }
	        }

	        /// <summary>
	        /// Sets the voltage based on last selection.
	        /// </summary>
	        /// <param name="lastSelectedVoltage">The last selected voltage.</param>
	        private void SetVoltageBasedOnLastSelection(string lastSelectedVoltage)
	        {      
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.SetVoltageBasedOnLastSelection(lastSelectedVoltage);
	                }
	                );
	            }
	            else
	            {
	                // A null voltage does nothing. Otherwise every voltage button is cleared
	                // first, so at most one is checked afterwards.
	                if (lastSelectedVoltage != null)
	                {
	                    ClearAllVoltageSelections();
	                    // Only the text before the first '/' is matched. For example, a saved
	                    // "480V/T" becomes "480V" and checks radioBtn3phaseO3, while an unmatched
	                    // string leaves every button cleared.
	                    string voltage = lastSelectedVoltage.Split('/')[0];
	                    switch (voltage)
	                    {
	                        // Several strings share a button: "200...240V" and "400V" map to
	                        // radioBtn3phaseO1, and "380...440V", "380...480V" and "440V" map to
	                        // radioBtn3phaseO2.
	                        case "200...240V":
	                            radioBtn3phaseO1.Checked = true;
	                            break;
	                        case "380...440V":
	                            radioBtn3phaseO2.Checked = true;
	                            break;
	                        case "380...480V":
	                            radioBtn3phaseO2.Checked = true;
	                            break;
	                        case "400V":
	                            radioBtn3phaseO1.Checked = true;
	                            break;
	                        case "480V":
	                            radioBtn3phaseO3.Checked = true;
	                            break;
	                        case "440V":
	                            radioBtn3phaseO2.Checked = true;
	                            break;
	                        case "600V":
	                            radioBtn3phaseO4.Checked = true;
	                            break;
	                        case "500...690V":
	                            radioBtn3phaseO5.Checked = true;
	                            break;
	                    }
	                }
	            }
	        }

	        /// <summary>
	        /// Set APM Voltage
	        /// </summary>
	        private void SetAPMVolt(string lastSelectedVoltage)
	        {
	            // Expects a non-null voltage because Split is called on it. The text before '/' is
	            // matched against five values only, and any other value changes nothing.
	            string voltage = lastSelectedVoltage.Split('/')[0];
	            switch (voltage)
	            {
	                case "400V":
	                    // Each case sets Checked only when it is false. Unlike
	                    // SetVoltageBasedOnLastSelection, this method clears no other button first
	                    // and does not marshal to the UI thread.
	                    if (!radioBtn3phaseO1.Checked)
	                    {
	                        radioBtn3phaseO1.Checked = true;
	                    }
	                    break;
	                case "440V":
	                    if (!radioBtn3phaseO2.Checked)
	                    {
	                        radioBtn3phaseO2.Checked = true;
	                    }
	                    break;
	                case "480V":
	                    if (!radioBtn3phaseO3.Checked)
	                    {
	                        radioBtn3phaseO3.Checked = true;
	                    }
	                    break;
	                case "600V":
	                    if (!radioBtn3phaseO4.Checked)
	                    {
	                        radioBtn3phaseO4.Checked = true;
	                    }
	                    break;
	                case "500...690V":
	                    if (!radioBtn3phaseO5.Checked)
	                    {
	                        radioBtn3phaseO5.Checked = true;
	                    }
	                    break;
	            }
	        }

	        /// <summary>
	        /// Sets the selected reference.
	        /// </summary>
	        /// <param name="lastSelectedReference">The last selected reference.</param>
	        private void SetSelectedReference(string lastSelectedReference)
	        {
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.SetSelectedReference(lastSelectedReference);
	                }
	                );
	            }
	            else
	            {
	                // A reference absent from lstBox leaves the list selection as it was, but the
	                // highlight label below still shows the given text.
	                if (lstBox.Items.Contains(lastSelectedReference))
	                {
	                    lstBox.SelectedItem = lastSelectedReference;
	                }

	                // False hides the separate part labels and shows lblReferenceHighlight, which
	                // then holds the whole reference.
	                ManageVisibilityOfReferenceSelectionLabels(false);

	                lblReferenceHighlight.Text = lastSelectedReference;
	            }
	        }

	        /// <summary>
	        /// Sets the option board based on last selection.
	        /// </summary>
	        /// <param name="optionBoard1">The option board1.</param>
	        /// <param name="optionBoard2">The option board2.</param>
	        /// <param name="optionBoard3">The option board3.</param>
	        private void SetOptionBoardBasedOnLastSelection(string optionBoard1, string optionBoard2, string optionBoard3)
	        {
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.SetOptionBoardBasedOnLastSelection(optionBoard1, optionBoard2, optionBoard3);
	                }
	                );
	            }
	            else
	            {
	                // Each slot takes its saved board only if the combo already holds that item;
	                // otherwise the slot keeps its current item.
	                if (comboBoxOptionBoard1.Items.Contains(optionBoard1))
	                {
	                    comboBoxOptionBoard1.SelectedItem = optionBoard1;
	                }

	                // When slot 1 ends on its first item, slots 2 and 3 are rebuilt through
	                // UpdateOptionBoardSlotList before their saved values are looked up, so those
	                // lookups search the rebuilt items.
	                if (comboBoxOptionBoard1.SelectedIndex == 0)
	                {
	                    UpdateOptionBoardSlotList(comboBoxOptionBoard2);
	                    UpdateOptionBoardSlotList(comboBoxOptionBoard3);
	                }

	                if (comboBoxOptionBoard2.Items.Contains(optionBoard2))
	                {
	                    comboBoxOptionBoard2.SelectedItem = optionBoard2;
	                }

	                if (comboBoxOptionBoard3.Items.Contains(optionBoard3))
	                {
	                    comboBoxOptionBoard3.SelectedItem = optionBoard3;
	                }
	            }
	        }

	        /// <summary>
	        /// Sets the name of the device based on last selection.
	        /// </summary>
	        /// <param name="deviceName">Name of the device.</param>
	        private void SetDeviceNameBasedOnLastSelection(string deviceName)
	        {
	            // Sets the text directly with no InvokeRequired check, so this method must be
	            // called on the UI thread.
	            txtBoxDeviceName.Text = deviceName;
	        }

	        /// <summary>
	        /// Checks the if modify topology creation for reference.
	        /// </summary>
	        /// <param name="sender">The sender.</param>
	        /// <returns></returns>
	        private bool CheckIfModifyTopologyCreationForReference(object sender)
	        {
	            bool hasFilterChanged = false;
	            ListBox lb = sender as ListBox;

	            // Only a ListBox that has a selected item can report a change; any other sender,
	            // or no selection, returns false.
	            if (lb != null && lb.SelectedItem!=null)
	            {
	                // hasFilterChanged is true only when the selected reference differs from the saved
	                // one. Nothing is selected gives false.
	                hasFilterChanged = lb.SelectedItem.ToString() != _lastSelectedData.Reference;
	            }

	            // In modify mode the first detected change sets showPartialFactoryMsg. Once
	            // isPartialFactoryMsgShown is set, the flag is not raised again, but the return
	            // value still reports the change.
	            if (!IsCreateModeActivated & hasFilterChanged && !isPartialFactoryMsgShown)
	            {
	                showPartialFactoryMsg = true;
	            }

	            return hasFilterChanged;
	        }

	        /// <summary>
	        /// Checks the if modify topology creation for firmware.
	        /// </summary>
	        /// <returns></returns>
	        private bool CheckIfModifyTopologyCreationForFirmware()
	        {
	            bool hasFilterChanged = false;
	            // A null firmware selection counts as unchanged.
	            if (cmbBoxVersion.SelectedItem != null)
	            {
	                hasFilterChanged = cmbBoxVersion.SelectedItem.ToString() != _lastSelectedData.Version;
	            }

	            if (!IsCreateModeActivated & hasFilterChanged && !isPartialFactoryMsgShown)
	            {
	                // Besides the message flag, firmwareModified records that the change came from
	                // the firmware version.
	                firmwareModified = true;
	                showPartialFactoryMsg = true;
	            }

	            return hasFilterChanged;
	        }

	        /// <summary>
	        /// Checks the if modify topology creation for voltage.
	        /// </summary>
	        /// <param name="sender">The sender.</param>
	        /// <returns></returns>
	        private bool CheckIfModifyTopologyCreationForVoltage(object sender)
	        {
	            bool hasFilterChanged = false;
	            
	            RadioButton rb = sender as RadioButton;
	            // Senders that are not a RadioButton leave hasFilterChanged false.
	            if (sender is RadioButton)
	            {                    
	                if (rb != null)
	                {
	                    // The candidate string is built as "Text/Tag", the same form stored in
	                    // _lastSelectedData.Voltage. For example, text "600V" with tag T compares
	                    // as "600V/T".
	                    var selectedVoltage = rb.Text + "/" + rb.Tag;
	                

	                    hasFilterChanged = selectedVoltage != _lastSelectedData.Voltage;

	                    // Reselecting the saved voltage still counts as a change when lstBox is
	                    // empty.
	                    if (selectedVoltage == _lastSelectedData.Voltage && lstBox.Items.Count == 0)
	                    {
	                        hasFilterChanged = true;
	                    }

	                    // If the button's text and tag equal the two parts SplitVoltageAndPhase
	                    // returns for the saved voltage, every voltage button is cleared and only
	                    // the sender is checked again.
	                    string[] voltageSelection = SplitVoltageAndPhase(_lastSelectedData.Voltage);
	                    if (voltageSelection[0] == rb.Text && voltageSelection[1] == rb.Tag.ToString())
	                    {
	                        ClearAllVoltageSelections();
	                        RadioButton radioButton = sender as RadioButton;
	                        if (radioButton != null) radioButton.Checked = true;
	                    }
	                }
	            }

	            if (!IsCreateModeActivated & hasFilterChanged && !isPartialFactoryMsgShown)
	            {
	                showPartialFactoryMsg = true;
	            }

	            return hasFilterChanged;
	        }

	        /// <summary>
	        /// Checks the if modify topology creation.
	        /// </summary>
	        /// <param name="sender">The sender.</param>
	        /// <returns></returns>
	        private bool CheckIfModifyTopologyCreation(object sender)
	        {
	            bool hasFilterChanged = false;
	            ComboBox cmb = sender as ComboBox;

	            // The combo's Tag chooses which saved field is compared. A ComboBox with another
	            // Tag, or a sender that is not a ComboBox, reports no change, and SelectedItem
	            // must be non-null when the Tag matches.
	            if (cmb != null && (string)cmb.Tag == "Power")
	            {
	                hasFilterChanged = cmb.SelectedItem.ToString() != _lastSelectedData.Power;
	            }
	            else if (cmb != null && (string)cmb.Tag == "Current")
	            {
	                hasFilterChanged = cmb.SelectedItem.ToString() != _lastSelectedData.Current;
	            }
	            else if (cmb != null && (string)cmb.Tag == "OptionBoard1")
	            {
	                hasFilterChanged = cmb.SelectedItem.ToString() != _lastSelectedData.OptionBoard1;
	            }
	            else if (cmb != null && (string)cmb.Tag == "OptionBoard2")
	            {
	                hasFilterChanged = cmb.SelectedItem.ToString() != _lastSelectedData.OptionBoard2;
	            }
	            else if (cmb != null && (string)cmb.Tag == "OptionBoard3")
	            {
	                hasFilterChanged = cmb.SelectedItem.ToString() != _lastSelectedData.OptionBoard3;
	            }

	            // Uses the same rule as the other checks: showPartialFactoryMsg is raised only in
	            // modify mode and only until the message has been shown.
	            if (!IsCreateModeActivated & hasFilterChanged && !isPartialFactoryMsgShown)
	            {
	                showPartialFactoryMsg = true;
	            }            

	            return hasFilterChanged;
	        }

	        /// <summary>
	        /// To Check If modify Topology Creation For NewModule
	        /// </summary>
	        /// <returns></returns>
	        private bool CheckIfModifyTopologyCreationForNewModule()
	        {
	            bool hasFilterChanged = false;

	            // Compares the firmware version exactly as
	            // CheckIfModifyTopologyCreationForFirmware does, but a change sets moduleModified
	            // instead of firmwareModified.
	            if (cmbBoxVersion.SelectedItem != null)
	            {
	                hasFilterChanged = cmbBoxVersion.SelectedItem.ToString() != _lastSelectedData.Version;
	            }

	            if (!IsCreateModeActivated & hasFilterChanged && !isPartialFactoryMsgShown)
	            {
	                moduleModified = true;
	                showPartialFactoryMsg = true;
	            }

	            return hasFilterChanged;
	        }

	        #endregion

	        #region Public Methods

	        /// <summary>
	        /// Builds the reference filtering objects.
	        /// </summary>
	        /// <param name="binaryConfigurationFilePath">The binary configuration file path.</param>
	        public void BuildReferenceFilteringObjects(string binaryConfigurationFilePath)
	        {
	            // Before the window handle exists, the path is only stored; OnHandleCreated calls
	            // this method again with it once the handle is created.
	            if (!IsHandleCreated)
	            {
	                BinaryConfigurationFilePath = binaryConfigurationFilePath;
	                return;
	            }

	            // When called off the UI thread, the whole build is re-posted with BeginInvoke, so
	            // everything below runs on the UI thread.
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.BuildReferenceFilteringObjects(binaryConfigurationFilePath);
	                }
	                );
	            }
	            else
	            {
	                // Nothing happens if the file is missing or referenceFilterUtility is null,
	                // and nothing after loading runs if the load produced no family-firmware
	                // mapping.
	                if (File.Exists(binaryConfigurationFilePath) && referenceFilterUtility !=null)
	                {
	                    referenceFilterUtility.LoadReferenceDependancies(binaryConfigurationFilePath);

	                    if (referenceFilterUtility.FamilyFirmWareReferenceInfoMapping != null)
	                    {
	                        // The presenter decides the mode, and its result is cast directly to
	                        // bool.
	                        IsCreateModeActivated = (bool)_fortisTopologyHmiPresenter.SendGetInfoRequest(CreationModeActivated);

	                        if (IsCreateModeActivated)
	                        {
	                            // Create mode offers every family ("All") and shows the device
	                            // name the presenter supplies.
	                            PopulateReferenceDependancies("All");

	                            var deviceName = (string)_fortisTopologyHmiPresenter.SendGetInfoRequest(GET_DEVICE_NAME);
	                            UpdateDeviceName(deviceName);
	                        }
	                        else
	                        {
	                            // Modify mode reads the previous selection; a null result returns
	                            // right after the block below, without populating anything.
	                            _lastSelectedData = (SelectedReferenceData)_fortisTopologyHmiPresenter.SendGetInfoRequest(GET_PREVIOUS_SELECTION);

	                            if (_lastSelectedData != null)
	                            {
	                                // A Standard reference with a 600V voltage starts with HP
	                                // shown, enabled and selected, and with kW hidden.
	                                if (_lastSelectedData.Family.Equals("Standard") && _lastSelectedData.Voltage.Contains("600V"))
	                                {
	                                    rdBtnKW.Visible = false;
	                                    rdBtnHP.Visible = true;
	                                    rdBtnHP.Enabled = true;
	                                    rdBtnHP.Checked = true; 
	                                    rdBtnKW.Checked = false;
	                                    ToggleDisplayKWtoHP(null, null);
	                                }
									
	                                // The unit radio then follows the saved power: if the text
	                                // before the first '/' contains "kW", kW is checked; otherwise
	                                // HP is checked.
	                                if (_lastSelectedData.Power.Split('/')[0].Contains("kW"))
	                                {
	                                    rdBtnKW.Checked = true;
	                                }
	                                else
	                                {
	                                    rdBtnHP.Checked = true;
	                                }

	                                // The family decides whether HP is offered. Standard, IP21LHD,
	                                // FSP and both APM families show and enable it; MCELHD,
	                                // MultiDrive and MCECompact hide and disable it; any other
	                                // family leaves it unchanged.
	                                switch (_lastSelectedData.Family)
	                                {
	                                    case "Standard":
	                                        rdBtnHP.Enabled = true;
	                                        rdBtnHP.Visible = true;
	                                        break;
	                                    case "IP21LHD":
	                                        rdBtnHP.Enabled = true;
	                                        rdBtnHP.Visible = true;
	                                        break;
	                                    case "MCELHD":
	                                        rdBtnHP.Enabled = false;
	                                        rdBtnHP.Visible = false;
	                                        break;
	                                    case "MultiDrive":
	                                        rdBtnHP.Enabled = false;
	                                        rdBtnHP.Visible = false;
	                                        break;
	                                    case "MCECompact":
	                                        rdBtnHP.Enabled = false;
	                                        rdBtnHP.Visible = false;
	                                        break;
	                                    case "FSP":
	                                        rdBtnHP.Enabled = true;
	                                        rdBtnHP.Visible = true;
	                                        break;														
	                                    case "APMStandard":
	                                        rdBtnHP.Enabled = true;
	                                        rdBtnHP.Visible = true;
	                                        break;
	                                    case "APMLowHarmonic":
	                                        rdBtnHP.Enabled = true;
	                                        rdBtnHP.Visible = true;
	                                        break;

	                                }

	                            }

	                            if (_lastSelectedData == null)
	                            {
	                                return;
	                            }

	                            // _lastSelectedData.Family is read here only once the
	                            // presenter has returned previous selection data.
	                            PopulateReferenceDependancies(_lastSelectedData.Family);

	                            // Set the firmware version of a selected reference in tag attribute of combobox.
	                            if (_lastSelectedData.Version != null)
	                            {
	                                // The saved firmware version is kept in the combo's Tag for
	                                // later use.
	                                cmbBoxVersion.Tag = _lastSelectedData.Version;
	                            }

								// Strips suffixes from the saved object before lookup. "X1" to
								// "X5" remove two characters, so "ABC12X3" becomes "ABC12"; these
								// are tested first. A trailing "X" alone removes one character,
								// and only for the three listed prefixes.
								if (_lastSelectedData.Reference.EndsWith("X1") || _lastSelectedData.Reference.EndsWith("X2") ||
	                                _lastSelectedData.Reference.EndsWith("X3") || _lastSelectedData.Reference.EndsWith("X4")
	                                || _lastSelectedData.Reference.EndsWith("X5"))
	                            {
	                                _lastSelectedData.Reference = _lastSelectedData.Reference.Remove(_lastSelectedData.Reference.Length - 2);

	                            }
	                            else if (_lastSelectedData.Reference.EndsWith("X"))
	                            {
	                                if (_lastSelectedData.Reference.StartsWith("ATV960") || _lastSelectedData.Reference.StartsWith("ATV980") || _lastSelectedData.Reference.StartsWith("ATV993"))
	                                {
	                                    _lastSelectedData.Reference = _lastSelectedData.Reference.Remove(_lastSelectedData.Reference.Length - 1);
	                                }
	                            }

	                            // Restores family, firmware, voltage, reference, option boards and
	                            // device name from the adjusted selection.
	                            PopulateAllInformationBasedOnLastSelection(_lastSelectedData);

	                            // Blocks this UI-thread call until referenceUpdateComplete is
	                            // signalled. Only after that does the presenter receive
	                            // CREATE_TOPOLOGY_BTN_MANAGEMENT false and is
	                            // buildReferenceObjectsForModifyComplete set.
	                            referenceUpdateComplete.WaitOne();
	                            _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
	                            //event for handling events from modify widget
	                            buildReferenceObjectsForModifyComplete = true;
	                        }
	                    }
	                }              
	            }
	        }
	        /// <summary>
	        /// Updates the Handle Created
	        /// </summary>
	        protected override void OnHandleCreated(EventArgs e)
	        {
	            base.OnHandleCreated(e);

	            // Replays a build that was deferred because the handle did not yet exist; only a
	            // stored path other than "" triggers it.
	            if (BinaryConfigurationFilePath != "")
	            {
	                BuildReferenceFilteringObjects(BinaryConfigurationFilePath);
	            }
	        }

	        /// <summary>
	        /// Updates the previous selection.
	        /// </summary>
	        /// <param name="lastSelectedData">The last selected data.</param>
	        public void UpdatePreviousSelection(SelectedReferenceData lastSelectedData)
	        {
	            // Only replaces the saved selection and repopulates nothing; the CheckIfModify
	            // helpers compare against it from then on.
	            _lastSelectedData = lastSelectedData;
	        }

	        /// <summary>
	        /// Changes the combo items.
	        /// </summary>
	        /// <param name="comboId">The combo id.</param>
	        /// <param name="values">The values.</param>
	        public void ChangeComboItems(string comboId, List<string> values)
	        {
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.ChangeComboItems(comboId, values);
	                }
	                );
	            }
	            else
	            {
	                //Remove 'None' in values
	                values.Remove("None");

	                //add "none" to options
	                if (!values.Contains("None"))
	                {
	                    // Changes the caller's list in place. The first "None" is removed and,
	                    // unless another copy remains, "None" is appended, so ["A","None","B"]
	                    // becomes ["A","B","None"] and "None" ends up last in the rebuilt lists.
	                    values.Add("None");
	                }

	                // The selected family gates slots 1 and 3: when no family is checked, those
	                // slots receive only "None".
	                var _family = CheckForSelectionOfFamily();

	                switch (comboId)
	                {
	                    case COMBO_OPTION_BOARD1:
	                        {

	                            // The combo is bound to this List. The list is cleared and
	                            // refilled in place and the CurrencyManager is refreshed, so the
	                            // binding shows the new items without DataSource being reassigned.
	                            List<string> list = (List<string>)comboBoxOptionBoard1.DataSource;
	                            // previousText is captured before clearing so the old choice can
	                            // be restored by position afterwards.
	                            string previousText = comboBoxOptionBoard1.Text;
	                            CurrencyManager cm = (CurrencyManager)comboBoxOptionBoard1.BindingContext[list];
	                            list.Clear();

	                            foreach (var item in values)
	                            {
	                                if ((item.ToString() == "None") && !list.Contains(item.ToString()))
	                                {
	                                    list.Add(item.ToString());
	                                }


	                                // Slot 1 takes every item except INVARIANT_EMPTY_ITEM and the
	                                // board currently shown in slot 2, so a board already chosen
	                                // in slot 2 is not offered in slot 1.
	                                if ((item.ToString() != INVARIANT_EMPTY_ITEM) && !string.IsNullOrEmpty(_family))
	                                {
	                                    var optionboard2 = comboBoxOptionBoard2.Text;

	                                    if (!optionboard2.Equals(item.ToString()) && !list.Contains(item.ToString()))
	                                    {
	                                        list.Add((item.ToString()));
	                                    }
	                                }

	                                // optionBoard1List collects every value ever offered to slot
	                                // 1, including excluded ones, and this method never clears it.
	                                if (!optionBoard1List.Contains(item.ToString()))
	                                {
	                                    optionBoard1List.Add(item.ToString());
	                                }
	                            }
	                            cm.Refresh();
	                            // IndexOf yields -1 when the old text is no longer in the rebuilt
	                            // list.
	                            cm.Position = list.IndexOf(previousText);
	                        }
	                        break;
	                    case COMBO_OPTION_BOARD2:
	                        {
	                            List<string> list = (List<string>)comboBoxOptionBoard2.DataSource;
	                            string previousText = comboBoxOptionBoard2.Text;
	                            string optionBoard1 = comboBoxOptionBoard1.Text;
	                            CurrencyManager cm = (CurrencyManager)comboBoxOptionBoard2.BindingContext[list];
	                            list.Clear();

	                            foreach (var item in values)
	                            {
	                                // Slot 2 ignores the family and depends on slot 1's text. With
	                                // values ["A","B","None"]: slot 1 "None" gives
	                                // ["None","A","B"]; slot 1 empty gives ["None"]; slot 1 "A"
	                                // gives ["B","None"].
	                                if (optionBoard1 == "None" || string.IsNullOrEmpty(optionBoard1))
	                                {
	                                    // this is the initial start condition where option board1 has no drop down
	                                    if (!list.Contains("None"))
	                                    {
	                                        list.Add("None");
	                                    }
	                                }

	                                // this is the condition for selecting an option in option 1.
	                                // no check for safety module is required because the same option cannot be selected multiple times
	                                if (!string.IsNullOrEmpty(optionBoard1) && !optionBoard1.Equals(item.ToString()))
	                                {
										
										if ((item.ToString() != INVARIANT_EMPTY_ITEM))
										{
											if (!list.Contains(item.ToString()))
											{
												list.Add(item.ToString());
											}
										}
									}

	                                // optionBoard2List collects every offered value, in the same
	                                // way as optionBoard1List.
	                                if (!optionBoard2List.Contains(item.ToString()))
	                                {
	                                    optionBoard2List.Add(item.ToString());
	                                }
	                            }

	                            cm.Refresh();
	                            cm.Position = list.IndexOf(previousText);
	                        }
	                        break;
	                    case COMBO_OPTION_BOARD3:
	                        {
	                            List<string> list = (List<string>)comboBoxOptionBoard3.DataSource;
	                            string previousText = comboBoxOptionBoard3.Text;
	                            CurrencyManager cm = (CurrencyManager)comboBoxOptionBoard3.BindingContext[list];
	                            list.Clear();

	                            foreach (var item in values)
	                            {
	                                // Slot 3 always holds "None"; every other item needs a
	                                // selected family and must not be INVARIANT_EMPTY_ITEM or
	                                // "None".
	                                if ((item.ToString() == "None") && !list.Contains(item.ToString()))
	                                {
	                                    list.Add(item.ToString());
	                                }

									if ((item.ToString() != INVARIANT_EMPTY_ITEM)
										&& !string.IsNullOrEmpty(_family)
										&& item.ToString() != "None")
									{
										// The firmware and family are supported for Safety module option
										if ((safetySupportedVersions.Contains(CheckForSelectionOfFirmware()) || item.ToString() != "Safety module") && !list.Contains(item.ToString()))
										{
											list.Add(item.ToString());
										}
										else if (!safetySupportedVersions.Contains(CheckForSelectionOfFirmware()) && list.Contains("Safety module"))
										{
											list.Remove("Safety module");
										}
									}

	                                if (!optionBoard3List.Contains(item.ToString()))
	                                {
	                                    optionBoard3List.Add(item.ToString());
	                                }
	                            }

	                            cm.Refresh();
	                            // Restores the earlier choice by index, as for slots 1 and 2.
	                            cm.Position = list.IndexOf(previousText);
	                        }
	                        break;
	                }
	            }
	        }


	        /// <summary>
	        /// Changes the value of the label
	        /// </summary>
	        /// <param name="labelId">The label id.</param>
	        /// <param name="value">The values.</param>
	        public void ChangeLabelValue(string labelId, string value)
	        {
	            // When called off the UI thread, the method re-posts itself with BeginInvoke and
	            // returns immediately.
	            if (InvokeRequired)
	            {
	                BeginInvoke((MethodInvoker)delegate
	                {
	                    this.ChangeLabelValue(labelId, value);
	                }
	                    );

	            }
	            else
	            {
	                // Appends the value to the matching slot's items and selects it; unknown ids
	                // are ignored, and calling again with the same value adds a second copy.
	                switch (labelId)
	                {
	                    case COMBO_OPTION_BOARD1:
	                        comboBoxOptionBoard1.Items.Add(value);
	                        comboBoxOptionBoard1.SelectedItem = value;
	                        break;
	                    case COMBO_OPTION_BOARD2:
	                        comboBoxOptionBoard2.Items.Add(value);
	                        comboBoxOptionBoard2.SelectedItem = value;
	                        break;
	                    case COMBO_OPTION_BOARD3:
	                        comboBoxOptionBoard3.Items.Add(value);
	                        comboBoxOptionBoard3.SelectedItem = value;
	                        break;
	                }
	            }
	        }


	        #endregion

	        #region Event Handlers

	        /// <summary>
	        /// Opens the help of respective contents
	        /// </summary>
	        /// <param name="sender">The sender.</param>
	        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	        private void buttonHelp_Click(object sender, EventArgs e)
	        {
	            // The panel's Tag is passed to ShowHelp and must be non-null, because ToString is
	            // called on it.
	            topologyHMIPresenter.ShowHelp(this.Tag.ToString());
	        }
	        #endregion

	        #region Helper functions

	        /// <summary>
	        /// Clears all voltage selections.
	        /// </summary>
	        private void ClearAllVoltageSelections()
	        {
	            // Unchecks all six voltage buttons, the same six that CheckForSelectionOfVoltage
	            // reads.
	            radioBtn3phaseO1.Checked = false;
	            radioBtn3phaseO2.Checked = false;
	            radioBtn3phaseO3.Checked = false;
	            radioBtn3phaseO4.Checked = false;
	            radioBtn3phaseO5.Checked = false;
	            radioBtn3phaseO6.Checked = false;
	        }

	        /// <summary>
	        /// Clears the border from all families.
	        /// </summary>
	        private void ClearBorderFromAllFamilies()
	        {
	            CustomPanel panelStdFly = pnlStdFly;
	            CustomPanel panelMCECompact = pnlMCECompact;
	            CustomPanel panelFSP = pnlFSP;
	            CustomPanel panelMCELH = pnlMCELH;
	            // Removal of border needs to happen in two steps
	            panelFSP.BorderColor = panelMCELH.BorderColor = panelMCECompact.BorderColor = panelStdFly.BorderColor = SystemColors.WindowFrame;
	            panelMCELH.BorderStyle = panelFSP.BorderStyle = panelMCECompact.BorderStyle = panelStdFly.BorderStyle = BorderStyle.None;

	            this.pnlStdFly.Invalidate();
	            this.pnlMCECompact.Invalidate();
	            this.pnlFSP.Invalidate();
	            this.pnlMCELH.Invalidate();
	        }

	        /// <summary>
	        /// Clears all family selections.
	        /// </summary>
	        private void ClearAllFamilySelections()
	        {
	            this.radioButtonStd.Checked = false;
	            this.radioBtnMCECompact.Checked = false;
	            this.radioButtonFSP.Checked = false;
	            this.radioBtnMCE.Checked = false;
	        }

	        /// <summary>
	        /// Clears all filters.
	        /// </summary>
	        private void ClearAllFilters()
	        {
	            // Also clears the voltage buttons; the family selection, option boards and device
	            // name are kept.
	            this.ClearAllVoltageSelections();
	            this.cmbBoxPower.SelectedItem = null;
	            this.cmbBoxCurrent.SelectedItem = null;
	            this.cmbBoxVersion.SelectedItem = null;
	            this.cmbBoxIP.SelectedItem = null;
	        }

	        /// <summary>
	        /// Checks for selection of voltage.
	        /// </summary>
	        /// <returns></returns>
	        private string[] CheckForSelectionOfVoltage()
	        {
	            // Buttons are tested from O1 to O6 and the first checked one wins; the winning
	            // button's Tag must be non-null.
	            string[] voltageSelection = new string[2] { string.Empty, string.Empty };

	            if (this.radioBtn3phaseO1.Checked)
	            {
	                voltageSelection[0] = this.radioBtn3phaseO1.Text;
	                voltageSelection[1] = this.radioBtn3phaseO1.Tag.ToString();
	            }
	            else if (this.radioBtn3phaseO2.Checked)
	            {
	                voltageSelection[0] = this.radioBtn3phaseO2.Text;
	                voltageSelection[1] = this.radioBtn3phaseO2.Tag.ToString();
	            }
	            else if (this.radioBtn3phaseO3.Checked)
	            {
	                voltageSelection[0] = this.radioBtn3phaseO3.Text;
	                voltageSelection[1] = this.radioBtn3phaseO3.Tag.ToString();
	            }
	            else if (this.radioBtn3phaseO4.Checked)
	            {
	                voltageSelection[0] = this.radioBtn3phaseO4.Text;
	                voltageSelection[1] = this.radioBtn3phaseO4.Tag.ToString();
	            }
	            else if (this.radioBtn3phaseO5.Checked)
	            {
	                voltageSelection[0] = this.radioBtn3phaseO5.Text;
	                voltageSelection[1] = this.radioBtn3phaseO5.Tag.ToString();
	            }
	            else if (this.radioBtn3phaseO6.Checked)
	            {
	                voltageSelection[0] = this.radioBtn3phaseO6.Text;
	                voltageSelection[1] = this.radioBtn3phaseO6.Tag.ToString();
	            }

	            return voltageSelection;
	        }

	        /// <summary>
	        /// Checks for selection of family.
	        /// </summary>
	        /// <returns></returns>
	        private string CheckForSelectionOfFamily()
	        {
	            // Every test runs, so if several buttons are checked the last one in this order
	            // wins, and an empty string comes back when none is checked. radioBtnMCELH maps to
	            // "MCELHD" and rbAPMRegen to "APMLowHarmonic".
	            string family = string.Empty;

	            if (this.radioButtonStd.Checked)
	            {
	                family = "Standard";
	            }

	            if (this.radioBtnMCECompact.Checked)
	            {
	                family = "MCECompact";
	            }

	            if (this.radioButtonFSP.Checked)
	            {
	                family = "FSP";
	            }

	            if (this.radioBtnMCELH.Checked)
	            {
	                family = "MCELHD";
	            }

	            if (this.rbMultiDrive.Checked)
	            {
	                family = "MultiDrive";
	            }

	            if (this.rbAPMStandard.Checked)
	            {
	                family = "APMStandard";
	            }

	            if (this.rbAPMRegen.Checked)
	            {
	                family = "APMLowHarmonic";
	            }

	            return family;
	        }

	        /// <summary>
	        /// Checks for selection of power.
	        /// </summary>
	        /// <returns></returns>
	        private string[] CheckForSelectionOfPower()
	        {
	            string[] powerSelection = new string[2] {string.Empty, string.Empty};

	            // Returns [selected power text, unit marker]. For example, kW checked with item
	            // "P" selected gives ["P","Power"]; when neither unit is checked the marker stays
	            // empty.
	            if (this.rdBtnKW.Checked)
	            {
	                powerSelection[1] = "Power";
	            }
	            else if (this.rdBtnHP.Checked)
	            {
	                powerSelection[1] = "HP";
	            }

	            if (cmbBoxPower.SelectedItem != null)
	            {
	                powerSelection[0] = cmbBoxPower.SelectedItem.ToString();
	            }
	            return powerSelection;
	        }

	        /// <summary>
	        /// Checks for selection of current.
	        /// </summary>
	        /// <returns></returns>
	        private string CheckForSelectionOfCurrent()
	        {   
	            string current = string.Empty;

	            // Returns an empty string when no current is selected.
	            if (cmbBoxCurrent.SelectedItem != null)
	            {
	                current = cmbBoxCurrent.SelectedItem.ToString();
	            }

	            return current;
	        }

	        /// <summary>
	        /// Checks for selection of ip.
	        /// </summary>
	        /// <returns></returns>
	        private string CheckForSelectionOfIp()
	        {
	            var ip = string.Empty;

	            // Returns an empty string when no IP is selected.
	            if (this.cmbBoxIP.SelectedItem != null)
	            {   
	                ip = this.cmbBoxIP.SelectedItem.ToString();
	            }
	            return ip;
	        }

	        /// <summary>
	        /// Sets the reference selection.
	        /// </summary>
	        /// <param name="selectedReference">The selected reference.</param>
	        private void SetReferenceSelection(string selectedReference)
	        {
	            // ChangeReferenceName is detached while the text is assigned, so this assignment
	            // does not run it, and is reattached afterwards.
	            txtBoxSearch.TextChanged -= new EventHandler(this.ChangeReferenceName);
	            this.txtBoxSearch.Text = this.lblReferenceHighlight.Text = selectedReference;
	            // The colour depends on lstBox at the moment of the call: red when the list is
	            // empty, otherwise the fixed RGB colour.
	            this.txtBoxSearch.ForeColor = lstBox.Items.Count == 0 ? Color.Red : Color.FromArgb(79, 166, 0);
	            txtBoxSearch.TextChanged += new EventHandler(this.ChangeReferenceName);
	        }

	        /// <summary>
	        /// Manages the visibility of reference selection labels.
	        /// </summary>
	        /// <param name="invidualLabelsVisibility">if set to <c>true</c> [individual labels visibility].</param>
	        private void ManageVisibilityOfReferenceSelectionLabels(bool invidualLabelsVisibility)
	        {
	            // Get the Label controls
	            Label labelReferenceATV = this.lblRefereneATV;
	            Label labelReference630 = this.lblReference630;
	            Label labelReferencePowerSelection = this.lblReferencePowerSelection;
	            // One flag drives both groups: the five part labels take its value and
	            // lblReferenceHighlight takes the opposite, so only one of the two views is
	            // visible.
	            this.lblReferenceVoltageSelection.Visible = this.lblReferenceHardwareSelection.Visible = labelReferencePowerSelection.Visible = labelReference630.Visible = labelReferenceATV.Visible = invidualLabelsVisibility;
	            this.lblReferenceHighlight.Visible = !invidualLabelsVisibility;
	        }

	        /// <summary>
	        /// Selects the unselect families.
	        /// </summary>
	        /// <param name="radioButtons">The radio buttons.</param>
	        /// <param name="selected">if set to <c>true</c> [selected].</param>
	        private void SelectUnselectFamilies(IEnumerable<RadioButton> radioButtons, bool selected)
	        {
	            // Iterate over the radiobuttons and set the selection state
	            foreach (RadioButton radioButton in radioButtons)
	            {
	                // Every button in the sequence gets the same Checked value.
	                radioButton.Checked = selected;
	            }
	        }

			#endregion
		}
	}

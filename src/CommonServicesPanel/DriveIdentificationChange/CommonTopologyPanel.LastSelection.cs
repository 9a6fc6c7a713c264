/*
 * Drives a reference-filtering panel. Voltage radio buttons and the power, current, IP and version
 * combo boxes narrow a reference list through referenceFilterUtility, and each change repopulates
 * the remaining option lists. At start-up, BuildReferenceFilteringObjects loads a binary
 * configuration file, waiting for the control handle first if needed. It then fetches the previous
 * selection from the presenter and replays it: unit buttons, voltage, reference, firmware version
 * and series, disabling family panels per series and version. _lastSelectedData is the shared
 * snapshot the CheckIfModify methods compare the controls against. Methods that may run off the UI
 * thread re-post themselves with BeginInvoke and return at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonServicesPresenter.DriveIdentificationChange;
using GUILibrary.Controls.WindowsForms.CollapsablePanel;
using GUILibraryInterfaces;
using HMIDeviceLibrary.SketchView;

namespace CommonServicesPanel.DriveIdentificationChange {
    public partial class CommonTopologyPanel : SketchViewBase {
        /// <summary>
        /// Sets the filter for voltage.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SetFilterForVoltage(object sender, EventArgs e) {
            // Runs before any control is cleared, so the comparison sees the clicked button
            // against the stored snapshot. It also re-checks the sender when it matches the stored
            // voltage. Its bool result is not used here.
            this.CheckIfModifyTopologyCreationForVoltage(sender);

            // Only a RadioButton sender does the filtering. Anything else skips straight to the
            // single-reference check and power handling below.
            RadioButton rbSelected = sender as RadioButton;

            if (rbSelected != null) {
                // The button's Text carries the voltage and its Tag carries the phase. Both are
                // passed to the filter utility and also combined as "Text/Tag" in the snapshot
                // comparison.
                string voltage = rbSelected.Text;
                string phaseTag = rbSelected.Tag.ToString();
                // Unchecks all six voltage buttons, including the sender. The sender is checked
                // again after the filters are cleared.
                this.ClearAllVoltageSelections();
                if (!this.IsCreateModeActivated) {
                    this.ClearAllFilters();
                    this.cmbBoxPower.SelectedItem = null;
                    this.cmbBoxCurrent.SelectedItem = null;
                } else {
                    this.ClearAllFilters();
                }

                // Restores the clicked button after ClearAllVoltageSelections and ClearAllFilters
                // unchecked it. CheckForSelectionOfVoltage and the snapshot comparison rely on it
                // being checked.
                rbSelected.Checked = true;

                // Chooses the power unit. For 600V with either of the two series tested below,
                // only HP is offered: HP is shown and checked, and kW is hidden. Every other
                // voltage or series shows and checks kW. ToggleDisplayKWtoHP is then called with
                // null arguments to refresh the power display for the chosen unit.
                if (voltage != null && voltage.Equals("600V") && this.cmbSeries.SelectedItem != null) {
                    if (this.cmbSeries.SelectedItem.Equals("ATV6xxSeries") || this.cmbSeries.SelectedItem.Equals("ATV9xxSeries")) {
                        this.rdBtnHP.Visible = true;
                        this.rdBtnHP.Enabled = true;
                        this.rdBtnHP.Checked = true;
                        this.rdBtnKW.Checked = false;
                        this.rdBtnKW.Visible = false;
                        this.ToggleDisplayKWtoHP(null, null);
                    } else {
                        this.rdBtnKW.Checked = true;
                        this.rdBtnKW.Visible = true;
                        this.rdBtnKW.Enabled = true;
                        this.ToggleDisplayKWtoHP(null, null);
                    }
                } else {
                    this.rdBtnKW.Checked = true;
                    this.rdBtnKW.Visible = true;
                    this.rdBtnKW.Enabled = true;
                    this.ToggleDisplayKWtoHP(null, null);
                }

                // The filters were cleared above, so these reads return whatever is still selected
                // after that clearing. Power and current were set to null, so they normally come
                // back empty.
                string[] selectedPower = this.CheckForSelectionOfPower();
                string selectedCurrent = this.CheckForSelectionOfCurrent();
                string selectedFamily = this.CheckForSelectionOfFamily();
                string selectedIp = this.CheckForSelectionOfIp();

                // Asks the filter utility for the references matching the new voltage plus the
                // other current selections. A null result leaves every list as it was.
                List<ReferenceInfo> filteredList = this.referenceFilterUtility.SetReferencesBasedOnVoltage(
                    selectedFamily,
                    voltage,
                    phaseTag,
                    selectedPower[0],
                    selectedPower[1],
                    selectedCurrent,
                    selectedIp);

                // Sends CREATE_TOPOLOGY_BTN_MANAGEMENT with false to the presenter. The earlier
                // reference choice is no longer valid, so the create action is turned off until a
                // new reference is picked.
                if (this.neraTopologyHmiPresenter != null) {
                    this.neraTopologyHmiPresenter.SendSetInfoRequest(
                        TopologyPanelRequestEnum.CREATE_TOPOLOGY_BTN_MANAGEMENT,
                        false);
                }

                // Refills the reference list and the power, current and IP options from the
                // filtered set, keeping the prior power, current and IP values where the helpers
                // allow. It then clears the reference selection with an empty string.
                if (filteredList != null) {
                    this.PopulateReferencesBasedOnFilteredList(filteredList);
                    this.PopulatePowerOptionsBasedOnReference(filteredList, selectedPower[0], selectedPower[1]);
                    this.PopulateCurrentOptionsBasedOnReference(filteredList, selectedCurrent);
                    this.PopulateIpOptionsBasedOnReference(filteredList, selectedIp);
                    this.SetReferenceSelection(string.Empty);
                }
            }

            // Runs even when the sender was not a RadioButton or the filter returned null.
            this.CheckForSingleReference();

            // The unit is read from the selected power text. "kW" is tested first, so an item
            // containing both "kW" and "HP" counts as kW, and an item with neither passes an empty
            // unit.
            string powerStrRating = string.Empty;
            if (this.cmbBoxPower.SelectedItem != null) {
                if (this.cmbBoxPower.SelectedItem.ToString().Contains("kW")) {
                    powerStrRating = "kW";
                } else if (this.cmbBoxPower.SelectedItem.ToString().Contains("HP")) {
                    powerStrRating = "HP";
                }

                this.UpdateReferenceSelectionBasedOnPower(this.cmbBoxPower.SelectedItem.ToString(), powerStrRating);
            }

            // Hides the reference-selection labels, passing false and an empty text.
            this.ManageVisibilityOfReferenceSelectionLabels(false, string.Empty);
        }

        /// <summary>
        /// Sets the filter for current.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SetFilterForCurrent(object sender, EventArgs e) {
            // Its result is not used. The call only compares the combo's value with the snapshot.
            this.CheckIfModifyTopologyCreation(sender);
            ComboBox cmbBox = sender as ComboBox;
            // Voltage comes back as [text, phase] from the first checked voltage button, or two
            // empty strings when none is checked.
            string[] selectedPower = this.CheckForSelectionOfPower();
            string[] selectedVoltage = this.CheckForSelectionOfVoltage();
            string selectedFamily = this.CheckForSelectionOfFamily();
            string selectedIp = this.CheckForSelectionOfIp();
            // Filtering needs a ComboBox sender with a selected item. SelectedItem.ToString()
            // throws if the item is null.
            if (cmbBox != null) {
                // The current combo's own value is the driving filter, and the last argument is
                // always empty here. Unlike the voltage handler, this handler does not repopulate
                // the current options or change the voltage buttons.
                List<ReferenceInfo> filteredList = this.referenceFilterUtility.SetReferencesBasedOnCurrent(
                    selectedFamily,
                    selectedVoltage[0],
                    selectedVoltage[1],
                    selectedPower[0],
                    selectedPower[1],
                    cmbBox.SelectedItem.ToString(),
                    selectedIp,
                    string.Empty);
                // Sends CREATE_TOPOLOGY_BTN_MANAGEMENT with false, just as the voltage handler
                // does.
                if (this.neraTopologyHmiPresenter != null) {
                    this.neraTopologyHmiPresenter.SendSetInfoRequest(
                        TopologyPanelRequestEnum.CREATE_TOPOLOGY_BTN_MANAGEMENT,
                        false);
                }

                if (filteredList != null) {
                    this.PopulateReferencesBasedOnFilteredList(filteredList);
                    this.PopulatePowerOptionsBasedOnReference(filteredList, selectedPower[0], selectedPower[1]);
                    this.PopulateIpOptionsBasedOnReference(filteredList, selectedIp);
                    this.SetReferenceSelection(string.Empty);
                }
            }

            // Runs whether or not filtering happened, so a lone remaining reference is still
            // handled.
            this.CheckForSingleReference();
        }

        /// <summary>
        /// Populates all information based on last selection.
        /// </summary>
        /// <param name="lastSelectedReferenceData">The last selected reference data.</param>
        private void PopulateAllInformationBasedOnLastSelection(SelectedReferenceData lastSelectedReferenceData) {
            // Loads references for the stored family and firmware version, with the literal
            // "Power" and the series taken from cmbSeries. cmbSeries must already have a
            // selection, or ToString() throws. The stored series is only written into cmbSeries at
            // the end of this method.
            List<ReferenceInfo> filteredList = this.referenceFilterUtility.SetReferencesBasedOnFirmware(
                    lastSelectedReferenceData.Family,
                    lastSelectedReferenceData.Version,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "Power",
                    string.Empty,
                    this.cmbSeries.SelectedItem.ToString());
            if (filteredList != null) {
                this.PopulateReferencesBasedOnFilteredList(filteredList);
            }

            // Voltage options must exist before a voltage button is checked, so this call precedes
            // SetAPMVolt or SetVoltageBasedOnLastSelection.
            this.PopulateVoltageOptionsBasedOnFamily(
                lastSelectedReferenceData.Family,
                lastSelectedReferenceData.Series);
            this.SetSelectedReference(lastSelectedReferenceData.Reference);
            // The two APM families use a separate voltage-to-button mapping. For example, stored
            // "600V/…" checks radioBtn3phaseO5 for APM but radioBtn3phaseO4 for other families.
            if (lastSelectedReferenceData.Family.Equals("APMStandard") || lastSelectedReferenceData.Family.Equals("APMLowHarmonic")) {
                this.SetAPMVolt(lastSelectedReferenceData.Voltage);
            }
            else {
                this.SetVoltageBasedOnLastSelection(lastSelectedReferenceData.Voltage);
            }

            this.SetOptionBoardBasedOnLastSelection(
                lastSelectedReferenceData.OptionBoard1,
                lastSelectedReferenceData.OptionBoard2);
            this.SetFirmwareVersionOnLastSelection(lastSelectedReferenceData.Version);
            // The firmware version is fixed while a previous selection is being restored, so the
            // user cannot change it here.
            this.cmbBoxVersion.Enabled = false;

            // Disables family panels, radio buttons and labels that the stored series and firmware
            // version do not allow. Every listed version hides the four APM low-harmonic controls.
            // A version not listed leaves all family controls unchanged, and nothing in this
            // method re-enables a control.
            if (!string.IsNullOrEmpty(lastSelectedReferenceData.Series) && lastSelectedReferenceData.Series.Equals("ATV6xxSeries")) {
                switch (lastSelectedReferenceData.Version) {
                    // Leaves only the Standard family usable: FSP, LHD, both MCE variants and APM
                    // standard are disabled.
                    case "V1.1IEXX":
                        this.pnlFSP.Enabled = false;
                        this.pnlLHD.Enabled = false;
                        this.pnlMCELH.Enabled = false;
                        this.pnlMCECompact.Enabled = false;
                        this.pnlAPMStandard.Enabled = false;
                        this.radioBtnAPMStandard.Enabled = false;
                        this.lblAPMStandard.Enabled = false;
                        this.radioBtnLHD.Enabled = false;
                        this.radioButtonFSP.Enabled = false;
                        this.radioBtnMCECompact.Enabled = false;
                        this.radioBtnMCELH.Enabled = false;
                        this.lblFSP.Enabled = false;
                        this.lblMCE.Enabled = false;
                        this.lblMCECompact.Enabled = false;
                        this.lblAPMLowHarmonic.Visible = false;
                        this.pnlAPMLowHarmonic.Visible = false;
                        this.rbAPMLowHarmonic.Visible = false;
                        this.btnAPMLowHarmonic.Visible = false;
                        break;

                    case "V1.2IEXX":
                        // For the Standard family this disables the same set as the first version.
                        // For any other family it disables Standard and APM standard instead,
                        // leaving the other families usable.
                        if (lastSelectedReferenceData.Family.Equals("Standard")) {
                            this.pnlFSP.Enabled = false;
                            this.pnlLHD.Enabled = false;
                            this.pnlMCELH.Enabled = false;
                            this.pnlMCECompact.Enabled = false;
                            this.pnlAPMStandard.Enabled = false;
                            this.radioBtnAPMStandard.Enabled = false;
                            this.lblAPMStandard.Enabled = false;
                            this.radioBtnLHD.Enabled = false;
                            this.radioButtonFSP.Enabled = false;
                            this.radioBtnMCECompact.Enabled = false;
                            this.radioBtnMCELH.Enabled = false;
                            this.lblFSP.Enabled = false;
                            this.lblMCE.Enabled = false;
                            this.lblMCECompact.Enabled = false;
                            this.lblAPMLowHarmonic.Visible = false;
                            this.pnlAPMLowHarmonic.Visible = false;
                            this.rbAPMLowHarmonic.Visible = false;
                            this.btnAPMLowHarmonic.Visible = false;
                        } else {
                            this.pnlAPMStandard.Enabled = false;
                            this.radioBtnAPMStandard.Enabled = false;
                            this.lblAPMStandard.Enabled = false;
                            this.pnlStdFly.Enabled = false;
                            this.radioButtonStd.Enabled = false;
                            this.lblAPMLowHarmonic.Visible = false;
                            this.pnlAPMLowHarmonic.Visible = false;
                            this.rbAPMLowHarmonic.Visible = false;
                            this.btnAPMLowHarmonic.Visible = false;
                        }

                        break;

                    // Disables the same controls as the first version, listed in a different
                    // order.
                    case "V1.3IEXX":
                        this.pnlFSP.Enabled = false;
                        this.pnlLHD.Enabled = false;
                        this.pnlMCELH.Enabled = false;
                        this.pnlMCECompact.Enabled = false;
                        this.radioBtnLHD.Enabled = false;
                        this.pnlAPMStandard.Enabled = false;
                        this.radioBtnAPMStandard.Enabled = false;
                        this.lblAPMStandard.Enabled = false;
                        this.radioButtonFSP.Enabled = false;
                        this.radioBtnMCECompact.Enabled = false;
                        this.radioBtnMCELH.Enabled = false;
                        this.lblFSP.Enabled = false;
                        this.lblMCE.Enabled = false;
                        this.lblMCECompact.Enabled = false;
                        this.lblAPMLowHarmonic.Visible = false;
                        this.pnlAPMLowHarmonic.Visible = false;
                        this.rbAPMLowHarmonic.Visible = false;
                        this.btnAPMLowHarmonic.Visible = false;
                        break;

                    // Only Standard and APM standard are disabled, so the FSP, LHD and MCE
                    // families stay usable.
                    case "V1.4IEXX":
                        this.pnlStdFly.Enabled = false;
                        this.radioButtonStd.Enabled = false;
                        this.pnlAPMStandard.Enabled = false;
                        this.radioBtnAPMStandard.Enabled = false;
                        this.lblAPMStandard.Enabled = false;
                        this.lblAPMLowHarmonic.Visible = false;
                        this.pnlAPMLowHarmonic.Visible = false;
                        this.rbAPMLowHarmonic.Visible = false;
                        this.btnAPMLowHarmonic.Visible = false;
                        break;

                    // These four versions only lose APM standard and the hidden low-harmonic
                    // controls.
                    case "V1.5IEXX":
                    case "V1.6IEXX":
                    case "V1.7IEXX":
                    case "V1.8IEXX":
                        this.pnlAPMStandard.Enabled = false;
                        this.radioBtnAPMStandard.Enabled = false;
                        this.lblAPMStandard.Enabled = false;
                        this.lblAPMLowHarmonic.Visible = false;
                        this.pnlAPMLowHarmonic.Visible = false;
                        this.rbAPMLowHarmonic.Visible = false;
                        this.btnAPMLowHarmonic.Visible = false;
                        break;
                }
            }
            else if (!string.IsNullOrEmpty(lastSelectedReferenceData.Series) && lastSelectedReferenceData.Series.Equals("ATV9xxSeries")) {
                // For the second series, the first version also disables the MultiDrive panel,
                // radio button and label. Later versions only lose APM standard.
                switch (lastSelectedReferenceData.Version) {
                    case "V1.1IEXX":
                        this.pnlFSP.Enabled = false;
                        this.pnlLHD.Enabled = false;
                        this.pnlMCELH.Enabled = false;
                        this.pnlMCECompact.Enabled = false;
                        this.pnlMultiDrive.Enabled = false;
                        this.radioBtnLHD.Enabled = false;
                        this.radioButtonFSP.Enabled = false;
                        this.pnlAPMStandard.Enabled = false;
                        this.radioBtnAPMStandard.Enabled = false;
                        this.lblAPMStandard.Enabled = false;
                        this.radioBtnMCECompact.Enabled = false;
                        this.radioBtnMCELH.Enabled = false;
                        this.rbMultiDrive.Enabled = false;
                        this.lblFSP.Enabled = false;
                        this.lblMCE.Enabled = false;
                        this.lblMCECompact.Enabled = false;
                        this.lblMultiDrive.Enabled = false;
                        this.lblAPMLowHarmonic.Visible = false;
                        this.pnlAPMLowHarmonic.Visible = false;
                        this.rbAPMLowHarmonic.Visible = false;
                        this.btnAPMLowHarmonic.Visible = false;
                        break;

                    case "V1.2IEXX":
                    case "V1.3IEXX":
                    case "V1.4IEXX":
                        this.pnlAPMStandard.Enabled = false;
                        this.radioBtnAPMStandard.Enabled = false;
                        this.lblAPMStandard.Enabled = false;
                        this.lblAPMLowHarmonic.Visible = false;
                        this.pnlAPMLowHarmonic.Visible = false;
                        this.rbAPMLowHarmonic.Visible = false;
                        this.btnAPMLowHarmonic.Visible = false;
                        break;
                }
            } 

            // The series is selected last, after the reference, voltage and version have been set.
            this.SetSeriesOnLastSelection(lastSelectedReferenceData.Series);
        }

        /// <summary>
        /// When called off the UI thread, this re-posts itself asynchronously and returns before
        /// the selection is made.
        /// </summary>
        private void SetFirmwareVersionOnLastSelection(string firmwareVersion) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.SetFirmwareVersionOnLastSelection(firmwareVersion); }));
                return;
            }

            // A null version, or one not among the combo's items, leaves the current selection
            // unchanged.
            if (firmwareVersion != null && this.cmbBoxVersion.Items.Contains(firmwareVersion)) {
                this.cmbBoxVersion.SelectedItem = firmwareVersion;
            }

        }

        private void SetSeriesOnLastSelection(string series) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.SetSeriesOnLastSelection(series); }));
                return;
            }

            // A null series, or one not among the combo items, leaves cmbSeries as it is.
            if (series != null && this.cmbSeries.Items.Contains(series)) {
                this.cmbSeries.SelectedItem = series;
            }
        }

        /// <summary>
        /// Maps a stored "voltage/phase" string to one of the voltage radio buttons, using the
        /// mapping for non-APM families.
        /// </summary>
        private void SetVoltageBasedOnLastSelection(string lastSelectedVoltage) {
            string[] voltageAndPahse = new string[2];

            // The array allocated above is replaced by the Split result below. The early return
            // only re-posts the call to the UI thread.
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.SetVoltageBasedOnLastSelection(lastSelectedVoltage); }));
                return;
            }

            // A null voltage returns without clearing the buttons. Any other value clears all six
            // first, so an unmatched voltage leaves none checked.
            if (lastSelectedVoltage != null) {
                this.ClearAllVoltageSelections();
                // Splits at the first '/' into at most two parts. For "480V/x" this gives ["480V",
                // "x"], and the first part picks the button.
                voltageAndPahse = lastSelectedVoltage.Split(new[] { '/' }, 2);
                switch (voltageAndPahse[0]) {
                    case "200...240V":
                        // "200...240V" checks radioBtn3phaseO1 only when the phase part is
                        // "SinglePhase". Any other phase leaves all buttons cleared.
                        if (voltageAndPahse[1] == "SinglePhase") {
                            this.radioBtn3phaseO1.Checked = true;
                        }

                        break;

                    // Three voltage ranges share radioBtn3phaseO2 with "480V".
                    case "380...440V":
                    case "380...480V":
                    case "400...480V":
                        this.radioBtn3phaseO2.Checked = true;
                        break;

                    case "400V":
                        this.radioBtn3phaseO1.Checked = true;
                        break;

                    case "480V":
                        this.radioBtn3phaseO2.Checked = true;
                        break;

                    case "440V":
                        if (!this.radioBtn3phaseO3.Checked) {
                            this.radioBtn3phaseO3.Checked = true;
                        }

                        break;

                    case "600V":
                        this.radioBtn3phaseO4.Checked = true;
                        break;

                    // "690V" and "500...690V" both map to radioBtn3phaseO5.
                    case "690V":
                    case "500...690V":
                        this.radioBtn3phaseO5.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Voltage mapping for the two APM families. It has no null check, does not clear the other
        /// buttons, and does not marshal to the UI thread, so it relies on running on the UI thread
        /// as it does inside BuildReferenceFilteringObjects. Each case checks its button only when
        /// that button is not already checked. An unmatched value changes nothing.
        /// </summary>
        private void SetAPMVolt(string lastSelectedVoltage) {
            string[] voltage = lastSelectedVoltage.Split(new[] { '/' }, 2);
            switch (voltage[0]) {
                case "400V":
                    if (!this.radioBtn3phaseO1.Checked) {
                        this.radioBtn3phaseO1.Checked = true;
                    }
                    break;

                case "480V":
                    if (!this.radioBtn3phaseO2.Checked) {
                        this.radioBtn3phaseO2.Checked = true;
                    }
                    break;

                case "440V":
                    if (!this.radioBtn3phaseO3.Checked) {
                        this.radioBtn3phaseO3.Checked = true;
                    }
                    break;

                case "500V":
                    if (!this.radioBtn3phaseO4.Checked) {
                        this.radioBtn3phaseO4.Checked = true;
                    }
                    break;
                case "600V":
                    if (!this.radioBtn3phaseO5.Checked) {
                        this.radioBtn3phaseO5.Checked = true;
                    }
                    break;
                case "690V":
                    if (!this.radioBtn3phaseO6.Checked) {
                        this.radioBtn3phaseO6.Checked = true;
                    }
                    break;
            }
        }



        /// <summary>
        /// Sets the selected reference.
        /// </summary>
        /// <param name="lastSelectedReference">The last selected reference.</param>
        private void SetSelectedReference(string lastSelectedReference) {
            // Re-posts itself to the UI thread and returns at once when called from another
            // thread.
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.SetSelectedReference(lastSelectedReference); }));
                return;
            }

            // The reference is selected only if the list box, already refilled from the firmware
            // filter, contains it.
            if (this.lstBox.Items.Contains(lastSelectedReference)) {
                this.lstBox.SelectedItem = lastSelectedReference;
            }
        }

        /// <summary>
        /// Sets the option board based on last selection.
        /// </summary>
        /// <param name="optionBoard1">The option board1.</param>
        /// <param name="optionBoard2">The option board2.</param>
        private void SetOptionBoardBasedOnLastSelection(string optionBoard1, string optionBoard2) {
            // The only work is re-posting to the UI thread. Running on the UI thread returns
            // without touching any control.
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.SetOptionBoardBasedOnLastSelection(optionBoard1, optionBoard2); }));
                return;
            }
        }

        /// <summary>
        /// Checks if modify topology creation for reference.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>If Changed</returns>
        private bool CheckIfModifyTopologyCreationForReference(object sender) {
            // Returns true only for a ListBox sender with a selected item whose text differs from
            // the stored reference. Otherwise it returns false. _lastSelectedData must be
            // non-null.
            bool hasFilterChanged = false;
            ListBox listBox = sender as ListBox;
            if (listBox != null && listBox.SelectedItem != null) {
                hasFilterChanged = listBox.SelectedItem.ToString() != this._lastSelectedData.Reference;
            }

            return hasFilterChanged;
        }

        /// <summary>
        /// Checks if modify topology creation for voltage.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>If Changed</returns>
        private bool CheckIfModifyTopologyCreationForVoltage(object sender) {
            bool hasFilterChanged = false;
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null) {
                // The button's Text and Tag are joined as "Text/Tag", the same shape as the stored
                // Voltage, so the two can be compared directly.
                string voltage = radioButton.Text + "/" + radioButton.Tag;
                hasFilterChanged = voltage != this._lastSelectedData.Voltage;
                // A matching voltage still counts as changed when the reference list is empty.
                // This lets re-clicking the stored voltage repopulate an empty list.
                if (voltage == this._lastSelectedData.Voltage && this.lstBox.Items.Count == 0) {
                    hasFilterChanged = true;
                }
            }

            RadioButton rbSelected = sender as RadioButton;
            if (rbSelected != null) {
                // When the clicked button matches the stored voltage and phase, all buttons are
                // cleared and only the sender is checked again. This leaves exactly one voltage
                // selected.
                string[] voltageAndPhase = this.SplitVoltageAndPhase(this._lastSelectedData.Voltage);

                if (voltageAndPhase[0] == rbSelected.Text && voltageAndPhase[1] == rbSelected.Tag.ToString()) {
                    this.ClearAllVoltageSelections();
                    RadioButton rbSelectedNew = sender as RadioButton;
                    if (rbSelectedNew != null) {
                        rbSelectedNew.Checked = true;
                    }
                }
            }

            return hasFilterChanged;
        }

        /// <summary>
        /// Checks if modify topology creation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>If Changed</returns>
        private bool CheckIfModifyTopologyCreation(object sender) {
            bool hasFilterChanged = false;
            ComboBox cmbBox = sender as ComboBox;
            // The combo's Tag picks which snapshot field to compare: Power, Current, OptionBoard1
            // or OptionBoard2. Any other tag, or a non-ComboBox sender, returns false. The
            // matching combo must have a selected item.
            if (cmbBox != null && (string)cmbBox.Tag == "Power") {
                hasFilterChanged = cmbBox.SelectedItem.ToString() != this._lastSelectedData.Power;
            } else if (cmbBox != null && (string)cmbBox.Tag == "Current") {
                hasFilterChanged = cmbBox.SelectedItem.ToString() != this._lastSelectedData.Current;
            } else if (cmbBox != null && (string)cmbBox.Tag == "OptionBoard1") {
                hasFilterChanged = cmbBox.SelectedItem.ToString() != this._lastSelectedData.OptionBoard1;
            } else if (cmbBox != null && (string)cmbBox.Tag == "OptionBoard2") {
                hasFilterChanged = cmbBox.SelectedItem.ToString() != this._lastSelectedData.OptionBoard2;
            }

            return hasFilterChanged;
        }

        #region Presenter

        /// <summary>
        /// Builds the reference filtering objects.
        /// </summary>
        /// <param name="binaryConfigurationFilePath">The binary configuration file path.</param>
        public void BuildReferenceFilteringObjects(string binaryConfigurationFilePath) {
            // Before the control has a handle, BeginInvoke cannot be used. The path is stored
            // instead, and OnHandleCreated calls this method again once the handle exists.
            if (!this.IsHandleCreated) {
                this.BinaryConfigurationFilePath = binaryConfigurationFilePath;
                return;
            }

            // Re-posts itself to the UI thread, so the helpers called below find InvokeRequired
            // false and run synchronously in order.
            if (this.InvokeRequired) {
                this.BeginInvoke(
                    new MethodInvoker(() => { this.BuildReferenceFilteringObjects(binaryConfigurationFilePath); }));
                return;
            }

            // A missing file or a null filter utility makes this a no-op.
            if (File.Exists(binaryConfigurationFilePath) && this.referenceFilterUtility != null) {
                this.referenceFilterUtility.LoadReferenceDependancies(binaryConfigurationFilePath);

                if (this.referenceFilterUtility.FamilyFirmWareReferenceInfoMapping != null) {
                    // Create mode is forced off right before it is tested, so the previous
                    // selection is always restored here. The fresh-population branch below is not
                    // reached from this method.
                    this.IsCreateModeActivated = false;
                    if (this.IsCreateModeActivated) {
                        this.PopulateReferenceDependancies("All");
                        string deviceName =
                            (string)
                            this.neraTopologyHmiPresenter.SendGetInfoRequest(
                                TopologyPanelRequestEnum.GET_DEVICE_NAME);
                        this.UpdateDeviceName(deviceName);
                    } else {
                        // Fetches the snapshot from the presenter and casts it. A null result
                        // skips the whole restore, but the wait below still runs.
                        this._lastSelectedData =
                            (SelectedReferenceData)
                            this.neraTopologyHmiPresenter.SendGetInfoRequest(
                                TopologyPanelRequestEnum.GET_PREVIOUS_SELECTION);

                        if (this._lastSelectedData != null) {

                            // Standard family at 600V on either tested series switches the display
                            // to HP only, just as the voltage handler does.
                            if (this._lastSelectedData.Family.Equals("Standard") && this._lastSelectedData.Voltage.Contains("600V")) {
                                if (this._lastSelectedData.Series.Equals("ATV6xxSeries") || this._lastSelectedData.Series.Equals("ATV9xxSeries")) {
                                    this.rdBtnKW.Visible = false;
                                    this.rdBtnHP.Visible = true;
                                    this.rdBtnHP.Enabled = true;
                                    this.rdBtnHP.Checked = true;
                                    this.rdBtnKW.Checked = false;
                                    this.ToggleDisplayKWtoHP(null, null);
                                }

                            }

                            // Updates panel control visibility for the stored series before units
                            // and families are adjusted.
                            this.UpdatePanelControlVisibility(this._lastSelectedData.Series);

                            // The unit comes from the part of the stored power before the first
                            // '/'. For "7.5kW/10HP", "7.5kW" contains "kW", so kW is checked. This
                            // runs after the 600V block, so its choice of checked unit wins.
                            if (this._lastSelectedData.Power.Split('/')[0].Contains("kW")) {
                                this.rdBtnKW.Checked = true;
                            } else {
                                this.rdBtnHP.Checked = true;
                            }

                            // The family switch applies only to non-modular series. Families not
                            // listed leave the HP button as it was.
                            if (!this._lastSelectedData.Series.Equals("AFEModSeries") && !this._lastSelectedData.Series.Equals("BUOModSeries")) {
                                switch (this._lastSelectedData.Family) {
                                    case "Standard":
                                    case "Size6-8":
                                    case "AVL":
                                        // Standard, Size6-8 and AVL show HP, except in the AVL
                                        // series, where HP is disabled and hidden.
                                        if (this._lastSelectedData.Series.Equals("AVLSeries")) {
                                            this.rdBtnHP.Enabled = false;
                                            this.rdBtnHP.Visible = false;
                                        } else {
                                            this.rdBtnHP.Enabled = true;
                                            this.rdBtnHP.Visible = true;
                                        }

                                        break;

                                    case "IP21LHD":
                                        this.rdBtnHP.Enabled = true;
                                        this.rdBtnHP.Visible = true;
                                        break;

                                    case "MCECompact":
                                    case "MCELHD":
                                    case "FSP":
                                    case "APMStandard":
                                    case "APMLowHarmonic":
                                        this.rdBtnHP.Enabled = true;
                                        this.rdBtnHP.Visible = true;
                                        break;

                                    // AVLLH leaves HP enabled but hidden.
                                    case "AVLLH":
                                        this.rdBtnHP.Enabled = true;
                                        this.rdBtnHP.Visible = false;
                                        break;

                                    case "MultiDrive":
                                        this.rdBtnHP.Enabled = false;
                                        this.rdBtnHP.Visible = false;
                                        break;
                                }
                            }

                            // Both modular series always end with HP disabled and hidden.
                            if (this._lastSelectedData.Series.Equals("AFEModSeries") || this._lastSelectedData.Series.Equals("BUOModSeries")) {
                                this.rdBtnHP.Enabled = false;
                                this.rdBtnHP.Visible = false;
                            }

                            // Populates series and family dependencies first, because
                            // PopulateAllInformationBasedOnLastSelection filters and selects from
                            // the lists this fills.
                            this.PopulateReferenceDependanciesonSeries(this._lastSelectedData.Series, this._lastSelectedData.Family);
                            this.PopulateAllInformationBasedOnLastSelection(this._lastSelectedData);
                        }
                        // Blocks the UI thread for up to 3000 ms waiting for
                        // referenceUpdateComplete to be signalled, then continues whether or not
                        // it was. The result is ignored.
                        this.referenceUpdateComplete.WaitOne(3000);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.HandleCreated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            // Replays a build that BuildReferenceFilteringObjects deferred because the handle did
            // not exist yet.
            if (this.BinaryConfigurationFilePath != string.Empty) {
                this.BuildReferenceFilteringObjects(this.BinaryConfigurationFilePath);
            }
        }

        /// <summary>
        /// Updates the previous selection.
        /// </summary>
        /// <param name="lastSelectedData">The last selected data.</param>
        public void UpdatePreviousSelection(SelectedReferenceData lastSelectedData) {
            // Replaces the snapshot that the CheckIfModify methods compare against.
            // BuildReferenceFilteringObjects overwrites it with the presenter's copy on its next
            // run.
            this._lastSelectedData = lastSelectedData;
        }

        /// <summary>
        /// Changes the combo items.
        /// </summary>
        /// <param name="comboId">The combo id.</param>
        /// <param name="values">The values.</param>
        public void ChangeComboItems(string comboId, List<string> values) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.ChangeComboItems(comboId, values); }));
                return;
            }

            // Moves "None" to the end of the caller's list, for example ["A", "None", "B"] becomes
            // ["A", "B", "None"]. Only the first "None" is removed, so with duplicates one stays
            // in place and none is appended. No combo box is given the list here; comboId is not
            // used.
            values.Remove("None");
            if (!values.Contains("None")) {
                values.Add("None");
            }

            this.CheckForSelectionOfFamily();
        }

        /// <summary>
        /// Changes the label value.
        /// </summary>
        /// <param name="labelId">The label id.</param>
        /// <param name="value">The value.</param>
        public void ChangeLabelValue(string labelId, string value) {
            // Only re-posts itself to the UI thread; labelId and value are not applied to any
            // control.
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(() => { this.ChangeLabelValue(labelId, value); }));
                return;
            }
        }

        #endregion Presenter

        /// <summary>
        /// Clears all voltage selections.
        /// </summary>
        private void ClearAllVoltageSelections() {
            // Unchecks all six voltage buttons. CheckForSelectionOfVoltage then returns empty
            // strings until one is checked again.
            this.radioBtn3phaseO1.Checked = false;
            this.radioBtn3phaseO2.Checked = false;
            this.radioBtn3phaseO3.Checked = false;
            this.radioBtn3phaseO4.Checked = false;
            this.radioBtn3phaseO5.Checked = false;
            this.radioBtn3phaseO6.Checked = false;
        }

        /// <summary>
        /// Clears the border from all families.
        /// </summary>
        private void ClearBorderFromAllFamilies() {
            // Resets the border colour and style of six family panels to the window-frame colour
            // with no border.
            CustomPanel standardFam = this.pnlStdFly;

            CustomPanel mceFam = this.pnlMCECompact;

            CustomPanel lhdFam = this.pnlLHD;

            CustomPanel mceLHDFam = this.pnlMCELH;
            this.pnlAPMStandard.BorderColor = this.pnlAPMLowHarmonic.BorderColor = mceLHDFam.BorderColor = lhdFam.BorderColor = mceFam.BorderColor = standardFam.BorderColor = SystemColors.WindowFrame;
            standardFam.BorderStyle = mceFam.BorderStyle = lhdFam.BorderStyle = mceLHDFam.BorderStyle = this.pnlAPMStandard.BorderStyle = this.pnlAPMLowHarmonic.BorderStyle = BorderStyle.None;

            // Invalidate queues a repaint of each panel so the reset borders are drawn. pnlAVLLH
            // is repainted too, though its border properties are not set above.
            this.pnlStdFly.Invalidate();
            this.pnlMCECompact.Invalidate();
            this.pnlLHD.Invalidate();
            this.pnlMCELH.Invalidate();
            this.pnlAPMStandard.Invalidate();
            this.pnlAPMLowHarmonic.Invalidate();
            this.pnlAVLLH.Invalidate();
        }

        /// <summary>
        /// Clears all family selections.
        /// </summary>
        private void ClearAllFamilySelections() {
            // Unchecks five family radio buttons in one chained assignment. FSP, APM and
            // MultiDrive buttons are not touched.
            this.radioButtonStd.Checked = this.radioBtnLHD.Checked = this.radioBtnMCECompact.Checked = this.radioBtnMCELH.Checked = this.radioBtnAVLLH.Checked = false;
        }

        /// <summary>
        /// Clears all filters.
        /// </summary>
        private void ClearAllFilters() {
            // Clears the voltage buttons and the selection of five combo boxes. Setting
            // SelectedItem to null leaves each combo's items in place.
            this.ClearAllVoltageSelections();
            this.cmbBoxPower.SelectedItem = null;
            this.cmbBoxCurrent.SelectedItem = null;
            this.cmbBoxVersion.SelectedItem = null;
            this.cmbBoxIP.SelectedItem = null;
            this.cmbBoxStandard.SelectedItem = null;
        }

        /// <summary>
        /// Checks for selection of voltage.
        /// </summary>
        /// <returns>Selection of voltage</returns>
        private string[] CheckForSelectionOfVoltage() {
            // Both parts start empty, so the filter utility receives two empty strings when no
            // voltage button is checked.
            string[] voltage = new string[2] {
                                                 string.Empty,
                                                 string.Empty
                                             };

            // Returns the first checked button in order O1 to O6 as [Text, Tag]. Only one is
            // expected to be checked, because the setters clear all six first.
            if (this.radioBtn3phaseO1.Checked) {
                voltage[0] = this.radioBtn3phaseO1.Text;
                voltage[1] = this.radioBtn3phaseO1.Tag.ToString();
            } else if (this.radioBtn3phaseO2.Checked) {
                voltage[0] = this.radioBtn3phaseO2.Text;
                voltage[1] = this.radioBtn3phaseO2.Tag.ToString();
            } else if (this.radioBtn3phaseO3.Checked) {
                voltage[0] = this.radioBtn3phaseO3.Text;
                voltage[1] = this.radioBtn3phaseO3.Tag.ToString();
            } else if (this.radioBtn3phaseO4.Checked) {
                voltage[0] = this.radioBtn3phaseO4.Text;
                voltage[1] = this.radioBtn3phaseO4.Tag.ToString();
            } else if (this.radioBtn3phaseO5.Checked) {
                voltage[0] = this.radioBtn3phaseO5.Text;
                voltage[1] = this.radioBtn3phaseO5.Tag.ToString();
            }
            else if (this.radioBtn3phaseO6.Checked) {
                voltage[0] = this.radioBtn3phaseO6.Text;
                voltage[1] = this.radioBtn3phaseO6.Tag.ToString();
            }

            return voltage;
        }
    }
}

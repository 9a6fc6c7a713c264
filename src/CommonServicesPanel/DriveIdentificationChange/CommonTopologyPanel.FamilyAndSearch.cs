/*
 * Drives the family tiles and the reference search of the topology panel, with every branch keyed
 * on the family string stored in a control's Tag. Clicking a tile records the family in
 * selectedFamily, repopulates the voltage options and re-applies SetFilterForFamily for the
 * current series. It also shows or hides the unit, country-standard, IP and option controls for
 * that family. Reset clears the power, current, IP and standard choices, then re-filters by family
 * in create mode or by firmware otherwise. Typing in the search box narrows lstBox to matching
 * entries of tempReferenceList, and when exactly one reference is left, CheckForSingleReference
 * copies it into chosenReference and back-populates the other selectors.
 */
namespace CommonServicesPanel.DriveIdentificationChange
{
    using CommonServicesPresenter.DriveIdentificationChange;
    using GUILibrary.Controls.WindowsForms.CollapsablePanel;
    using HMIDeviceLibrary.SketchView;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CommonTopologyPanel : SketchViewBase
    {
        //###************ MISCELLANEOUS SECTION ****************###

        // Action to be done when mouse leaves the drive family panel, once the mouse is over it
        private void ActionOnMouseLeaveFromFamily(object sender, EventArgs e)
        {
            // Stays empty when the sender is not a Label, Button or Panel, and the switch then
            // falls to its default case, so nothing is repainted.
            string choosenDriveFamily = string.Empty;

            // Tag.ToString() throws when a control's Tag is null, so every control wired to this
            // handler must carry a family tag.
            if (sender is Label)
                choosenDriveFamily = (sender as Label).Tag.ToString();
            else if (sender is Button)
                choosenDriveFamily = (sender as Button).Tag.ToString();
            else if (sender is Panel)
                choosenDriveFamily = (sender as Panel).Tag.ToString();

            // Each listed case resets both gradient colours of a tile to the window colour and
            // invalidates it so the hover highlight is redrawn; "IP21/IP21Z" and "AVL" share the
            // standard tile, and both APM spellings share one case.
            switch (choosenDriveFamily)
            {
                case "IP21/IP21Z":
                case "AVL":
                    pnlStdFly.BackColor = pnlStdFly.BackColor2 = SystemColors.Window;
                    pnlStdFly.Invalidate();
                    break;
                case "IP21 LHD":
                    pnlLHD.BackColor = pnlLHD.BackColor2 = SystemColors.Window;
                    pnlLHD.Invalidate();
                    break;
                case "MCE Compact":
                    pnlMCECompact.BackColor = pnlMCECompact.BackColor2 = SystemColors.Window;
                    pnlMCECompact.Invalidate();
                    break;
                case "APMStandard":
                case "APM Standard":
                    pnlAPMStandard.BackColor = pnlMCECompact.BackColor2 = SystemColors.Window;
                    pnlAPMStandard.Invalidate();
                    break;
                case "MCE LH":
                    pnlMCELH.BackColor = pnlMCELH.BackColor2 = SystemColors.Window;
                    pnlMCELH.Invalidate();
                    break;
                case "FSP":
                    pnlFSP.BackColor = pnlFSP.BackColor2 = SystemColors.Window;
                    pnlFSP.Invalidate();
                    break;
                case "MultiDrive":
                    pnlMultiDrive.BackColor = pnlMultiDrive.BackColor2 = SystemColors.Window;
                    pnlMultiDrive.Invalidate();
                    break;
                case "AVLLH":
                    pnlAVLLH.BackColor = pnlMCECompact.BackColor2 = SystemColors.Window;
                    pnlAVLLH.Invalidate();
                    break;
                default:
                    break;
            }
        }

        //Action to be done when mouse clicks over the drive family image
        private void ActionOnMouseClickOverFamily(object sender, EventArgs e)
        {
            // ToString() on SelectedItem throws when no series is selected; the series test runs
            // before any state is touched.
            string customSeries = cmbSeries.SelectedItem.ToString();
            // For these three series the click is ignored completely: no borders cleared, no
            // filter applied and selectedFamily keeps its old value.
            if (!string.IsNullOrEmpty(customSeries) && (customSeries == "AFEModSeries" || customSeries == "BUOModSeries" || customSeries == "BeidouSeries"))
            {
                return;
            }
            

            // Defaults used only if the sender matches none of the control types below; the arrays
            // are then overwritten by the CheckForSelection calls.
            string choosenDriveFamily = string.Empty;
            string[] powerInformation = { string.Empty, string.Empty };
            string[] voltageInformation = { string.Empty, string.Empty };
            string current = string.Empty;
            string ip = string.Empty;

            // Runs before the sender is examined, so it takes effect even when the tag later
            // matches no family case.
            ClearBorderFromAllFamilies();

            // Unlike the mouse-leave handler, radio buttons are accepted here, so the family radio
            // buttons and the tile images share this handler.
            if (sender is Label)
                choosenDriveFamily = (sender as Label).Tag.ToString();
            else if (sender is RadioButton)
                choosenDriveFamily = (sender as RadioButton).Tag.ToString();
            else if (sender is Button)
                choosenDriveFamily = (sender as Button).Tag.ToString();
            else if (sender is Panel)
                choosenDriveFamily = (sender as Panel).Tag.ToString();

            // Filters are cleared only when a family was already chosen; on the first click there
            // is nothing to clear.
            if (!string.IsNullOrEmpty(selectedFamily))
            {
                ClearAllFilters();
            }

            // The version is cleared before the voltage options are rebuilt, so the filter below
            // is not constrained by a previously chosen firmware.
            cmbBoxVersion.SelectedItem = null;
            PopulateVoltageOptionsBasedOnFamily(choosenDriveFamily, cmbSeries.SelectedItem.ToString());
            // These reads happen after the voltage options were repopulated, so they reflect the
            // state left by that call; index 0 and 1 of each pair are passed as separate arguments
            // to SetFilterForFamily.
            powerInformation = CheckForSelectionOfPower();
            voltageInformation = CheckForSelectionOfVoltage();
            current = CheckForSelectionOfCurrent();
            ip = CheckForSelectionOfIp();
            // Stores the raw tag text, for example "APM Standard" with its space, not the filter
            // key passed to SetFilterForFamily.
            selectedFamily = choosenDriveFamily;
            // IP controls are shown by default; the APM, APM Low Harmonic and AVLLH cases and the
            // AVLSeries branch hide them again.
            lblIP.Visible = true;
            cmbBoxIP.Visible = true;

            // Each case checks only its own family radio button and unchecks the others, calls
            // SetFilterForFamily with that family's filter key, sets the unit and option controls,
            // then invalidates its tile.
            switch (choosenDriveFamily)
            {
                case "Standard":
                case "IP21/IP21Z":
                case "AVL":
                    radioButtonStd.Checked = true;
                    rbAPMLowHarmonic.Checked = false;
                    radioBtnLHD.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioButtonFSP.Checked = false;
                    radioBtnMCELH.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioBtnAVLLH.Checked = false;

                    // Example: clicking the "IP21/IP21Z" tile with series "AVLSeries" selected
                    // filters with key "AVL", hides HP and IP and shows the country standard; any
                    // other series filters with key "Standard".
                    if (cmbSeries.SelectedItem.ToString() != "AVLSeries")
                    {
                        SetFilterForFamily(customSeries, "Standard", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, ip);
                        rdBtnHP.Enabled = true;
                        rdBtnHP.Visible = true;
                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        lblCountryStd.Visible = false;
                        cmbCStandard.Visible = false;
                        cmbBoxStandard.Visible = false;
                    }
                    else
                    {
                        SetFilterForFamily(customSeries, "AVL", voltageInformation[0], voltageInformation[1], powerInformation[0],
                        powerInformation[1], current, ip);
                        // The kW radio button is left as it was in this branch, so the unit chosen
                        // before the click carries over.
                        rdBtnHP.Enabled = false;
                        rdBtnHP.Visible = false;
                        lblCountryStd.Visible = true;
                        cmbCStandard.Visible = true;
                        cmbBoxStandard.Visible = true;
                        cmbBoxIP.Visible = false;
                        lblIP.Visible = false;
                    }

                    // The standard family offers no 12-pulse or 6-option choices and no two-phase
                    // group, so they are hidden here.
                    cb12pulse.Visible = false;
                    cb12pulse.Checked = false;
                    cb6option.Visible = false;
                    cb12pulse.Checked = false;
                    grpBox2phase.Visible = false;
                    pnlStdFly.Invalidate();
                    break;
                case "IP21 LHD":
                    // Key "IP21LHD" is the filter form of the "IP21 LHD" tag.
                    SetFilterForFamily(customSeries, "IP21LHD", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, ip);
                    radioBtnLHD.Checked = true;
                    rbAPMLowHarmonic.Checked = false;
                    radioButtonStd.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnMCELH.Checked = false;
                    radioButtonFSP.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioBtnAVLLH.Checked = false;

                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    cmbCStandard.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cb12pulse.Checked = false;
                    cb12pulse.Visible = false;
                    cb6option.Checked = false;
                    cb6option.Visible = false;
                    grpBox2phase.Visible = false;
                    pnlLHD.Invalidate();
                    break;
                case "MCE Compact":
                    // MCE Compact is kW only: HP is disabled and hidden and kW is checked before
                    // the display is toggled.
                    SetFilterForFamily(customSeries, "MCECompact", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, ip);
                    radioButtonStd.Checked = false;
                    rbAPMLowHarmonic.Checked = false;
                    radioBtnMCELH.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    radioButtonFSP.Checked = false;
                    radioBtnLHD.Checked = false;
                    radioBtnMCECompact.Checked = true;
                    radioBtnAVLLH.Checked = false;
                    rdBtnHP.Enabled = false;
                    rdBtnHP.Visible = false;
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnKW.Checked = true;
                    // Called directly with null sender and arguments to refresh the power display
                    // for the forced unit, so that handler must not depend on its parameters.
                    ToggleDisplayKWtoHP(null, null);

                    lblCountryStd.Visible = true;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    cb12pulse.Checked = false;
                    cb12pulse.Visible = true;
                    cb6option.Visible = true;
                    cb6option.Checked = false;
                    grpBox2phase.Visible = true;
                    pnlMCECompact.Invalidate();
                    break;
                case "APMStandard":
                case "APM Standard":
                    // The IP argument is passed empty, so an IP choice never narrows APM
                    // references; the IP controls are hidden below to match.
                    SetFilterForFamily(customSeries, "APMStandard", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, string.Empty);
                    rbAPMLowHarmonic.Checked = false;
                    radioButtonStd.Checked = false;
                    radioBtnMCELH.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnAPMStandard.Checked = true;
                    radioButtonFSP.Checked = false;
                    radioBtnLHD.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioBtnAVLLH.Checked = false;
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    // kW is not explicitly checked here, so the unit selected before the click is
                    // kept and the display refreshed for it.
                    ToggleDisplayKWtoHP(null, null);

                    lblIP.Visible = false;
                    cmbBoxIP.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    cb12pulse.Checked = false;
                    cb12pulse.Visible = true;
                    cb6option.Visible = true;
                    cb6option.Checked = false;
                    grpBox2phase.Visible = true;
                    pnlAPMStandard.Invalidate();
                    break;
                case "MCE LH":
                    // Key "MCELHD" is the filter form of the "MCE LH" tag.
                    SetFilterForFamily(customSeries, "MCELHD", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, ip);
                    rbAPMLowHarmonic.Checked = false;
                    radioButtonStd.Checked = false;
                    radioBtnMCELH.Checked = true;
                    radioButtonFSP.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioBtnLHD.Checked = false;
                    radioBtnAVLLH.Checked = false;
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnHP.Enabled = false;
                    rdBtnHP.Visible = false;
                    rdBtnKW.Checked = true;
                    ToggleDisplayKWtoHP(null, null);

                    lblCountryStd.Visible = true;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    cb12pulse.Visible = false;
                    cb12pulse.Checked = false;
                    cb6option.Visible = false;
                    grpBox2phase.Visible = false;
                    pnlMCECompact.Invalidate();
                    break;
                case "FSP":
                    // Under "ATV340Series" the FSP tile filters with key "Size6-8" and keeps both
                    // units; every other series filters with key "FSP" and forces kW.
                    if ("ATV340Series".Equals(customSeries))
                        SetFilterForFamily(customSeries, "Size6-8", voltageInformation[0], voltageInformation[1], powerInformation[0],
                        powerInformation[1], current, ip);
                    else
                        SetFilterForFamily(customSeries, "FSP", voltageInformation[0], voltageInformation[1], powerInformation[0],
                        powerInformation[1], current, ip);

                    radioButtonStd.Checked = false;
                    rbAPMLowHarmonic.Checked = false;
                    radioBtnMCELH.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioButtonFSP.Checked = true;
                    radioBtnAPMStandard.Checked = false;
                    radioBtnLHD.Checked = false;
                    radioBtnAVLLH.Checked = false;
                    if ("ATV340Series".Equals(customSeries))
                    {
                        rdBtnHP.Enabled = true;
                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        rdBtnHP.Visible = true;
                        // This branch checks kW but does not call ToggleDisplayKWtoHP, unlike the
                        // other series branch.
                        rdBtnKW.Checked = true;
                    }
                    else
                    {
                        rdBtnHP.Enabled = false;
                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        rdBtnHP.Visible = false;
                        rdBtnKW.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                    }
                    lblCountryStd.Visible = false;
                    cb12pulse.Checked = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    cb12pulse.Visible = false;
                    cb6option.Visible = false;
                    grpBox2phase.Visible = false;
                    pnlFSP.Invalidate();
                    break;
                case "MultiDrive":
                    // MultiDrive is kW only and shows the country standard selector.
                    SetFilterForFamily(customSeries, "MultiDrive", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, ip);
                    rbAPMLowHarmonic.Checked = false;
                    radioButtonStd.Checked = false;
                    radioBtnMCELH.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioButtonFSP.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    rbMultiDrive.Checked = true;
                    radioBtnLHD.Checked = false;
                    radioBtnAVLLH.Checked = false;
                    rdBtnHP.Enabled = false;
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnHP.Visible = false;
                    rdBtnKW.Checked = true;
                    ToggleDisplayKWtoHP(null, null);
                    lblCountryStd.Visible = true;
                    cb12pulse.Checked = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    cb12pulse.Visible = false;
                    cb6option.Visible = false;
                    grpBox2phase.Visible = false;
                    pnlMultiDrive.Invalidate();
                    break;
                case "APM Low Harmonic":
                    // This tag is handled only on click; like the APM standard case it passes an
                    // empty IP and hides the IP controls.
                    SetFilterForFamily(customSeries, "APMLowHarmonic", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, string.Empty);
                    rbAPMLowHarmonic.Checked = true;
                    radioButtonStd.Checked = false;
                    radioBtnMCELH.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    radioButtonFSP.Checked = false;
                    radioBtnLHD.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioBtnAVLLH.Checked = false;
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    ToggleDisplayKWtoHP(null, null);

                    lblIP.Visible = false;
                    cmbBoxIP.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    cb12pulse.Checked = false;
                    cb12pulse.Visible = true;
                    cb6option.Visible = true;
                    cb6option.Checked = false;
                    grpBox2phase.Visible = true;
                    pnlAPMLowHarmonic.Invalidate();
                    break;
                case "AVLLH":
                    // AVLLH passes an empty IP, and HP is left enabled but hidden, so only kW is
                    // offered.
                    SetFilterForFamily(customSeries, "AVLLH", voltageInformation[0], voltageInformation[1], powerInformation[0],
                       powerInformation[1], current, string.Empty);
                    rbAPMLowHarmonic.Checked = false;
                    radioButtonStd.Checked = false;
                    radioBtnMCELH.Checked = false;
                    rbMultiDrive.Checked = false;
                    radioBtnAPMStandard.Checked = false;
                    radioButtonFSP.Checked = false;
                    radioBtnLHD.Checked = false;
                    radioBtnMCECompact.Checked = false;
                    radioBtnAVLLH.Checked = true;
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = false;
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    ToggleDisplayKWtoHP(null, null);

                    lblIP.Visible = false;
                    cmbBoxIP.Visible = false;
                    lblCountryStd.Visible = true;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    cb12pulse.Checked = false;
                    cb12pulse.Visible = false;
                    cb6option.Visible = false;
                    cb6option.Checked = false;
                    grpBox2phase.Visible = false;
                    pnlAVLLH.Invalidate();
                    break;

                // An unknown tag still leaves selectedFamily updated and filters cleared above,
                // but applies no new filter.
                default:
                    break;
            }
        }

        //Action to be done when mouse clicks over the drive family image
        private void ActionOnMouseClickOverFamily(object sender, MouseEventArgs e)
        {
            // The cast selects the EventArgs overload; without it overload resolution would pick
            // this same method and recurse without end.
            ActionOnMouseClickOverFamily(sender, (EventArgs)e);
        }

        //Check if firmware is selected
        private string CheckForSelectionOfFirmware()
        {
            // Returns an empty string when no version is selected, so callers test the result with
            // IsNullOrEmpty.
            string firmware = string.Empty;
            if (cmbBoxVersion.SelectedItem != null)
            {
                firmware = cmbBoxVersion.SelectedItem.ToString();
            }
            return firmware;
        }

        //Action to be done when reset button is clicked
        private void ClickOnResetButton(object sender, EventArgs e)
        {
            SetReferenceSelection(string.Empty);
            // Needs cmbCStandard to hold at least one item, otherwise setting index 0 throws.
            cmbCStandard.SelectedIndex = 0;
            // to manage reset for brick selection
            if(this.cmbSeries.SelectedItem != null && (this.cmbSeries.SelectedItem.Equals("ATV6xxSeries") || this.cmbSeries.SelectedItem.Equals("ATV9xxSeries")))
            {
                // Only a visible brick panel is cleared; within it only picture boxes tagged "INV"
                // or "REC" lose their image, other controls are left as they are.
                if(this.brickSelectionPanel.Visible)
                {
                    this.lblRecNumber.Text = string.Empty;
                    this.lblInvNumber.Text = string.Empty;
                    this.lblbrickError.Visible = false;
                    this.cbBrickSelection.Checked = false;
                    foreach(Control control in this.brickSelectionPanel.Controls)
                    {
                        if (control is System.Windows.Forms.PictureBox)
                        {
                            System.Windows.Forms.PictureBox pictBox = control as PictureBox;
                            if(pictBox.Tag != null)
                            {
                                if(pictBox.Tag.Equals("INV") || pictBox.Tag.Equals("REC"))
                                {
                                    pictBox.Image = null;
                                }
                            }
                        }
                    }
                }
            }

            // The family selection is not cleared here, so it survives the reset and drives the
            // re-filter below; power, IP and current are read back after being cleared.
            ClearAllVoltageSelections();
            cmbBoxPower.SelectedItem = null;
            cmbBoxCurrent.SelectedItem = null;
            cmbBoxIP.SelectedItem = null;
            cmbBoxStandard.SelectedItem = null;
            rdBtnKW.Checked = true;
            rdBtnKW.Visible = true;
            rdBtnKW.Enabled = true;
            ToggleDisplayKWtoHP(null, null);

            string familySelected = CheckForSelectionOfFamily();
            string[] powerInformation = CheckForSelectionOfPower();
            string ip = CheckForSelectionOfIp();
            string current = CheckForSelectionOfCurrent();

            if (IsCreateModeActivated)
            {
                cmbBoxVersion.SelectedItem = null;
                // Voltage and current are passed empty so only family, power and IP constrain the
                // list; when the family is set but no series is selected, nothing is re-filtered.
                if (!string.IsNullOrEmpty(familySelected) && this.cmbSeries.SelectedItem != null)
                {
                    SetFilterForFamily(cmbSeries.SelectedItem.ToString(), familySelected, string.Empty,
                  string.Empty, powerInformation[0], powerInformation[1], string.Empty, ip);
                }
                else if (familySelected == string.Empty)
                {
                    // With no family chosen every reference is shown again.
                    PopulateReferenceDependancies("All");
                }
            }
            else
            {
                // Outside create mode a missing firmware falls back to the last selected data's
                // version, which is also written back to the selection.
                string firmware = CheckForSelectionOfFirmware();
                if (string.IsNullOrEmpty(firmware))
                {
                    firmware = _lastSelectedData.Version;
                    SetFirmwareVersionOnLastSelection(firmware);
                }

                if (!string.IsNullOrEmpty(familySelected) && !string.IsNullOrEmpty(firmware) && this.cmbSeries.SelectedItem != null)
                {
                    // The firmware filter is applied with empty voltage and current, mirroring the
                    // create-mode call above.
                    List<ReferenceInfo> filteredReferenceList = this.referenceFilterUtility.SetReferencesBasedOnFirmware(familySelected, firmware,
                                           string.Empty, string.Empty, powerInformation[0], powerInformation[1],
                                           string.Empty, cmbSeries.SelectedItem.ToString());
                    if (neraTopologyHmiPresenter != null)
                    {
                        // The create button is disabled before the lists are rebuilt; only a later
                        // single-reference match enables it again.
                        neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                    }

                    // A null list skips the rebuild, but CheckForSingleReference still runs
                    // against whatever lstBox already holds.
                    if (filteredReferenceList != null)
                    {
                        PopulateReferencesBasedOnFilteredList(filteredReferenceList);
                        PopulatePowerOptionsBasedOnReference(filteredReferenceList, powerInformation[0], powerInformation[1]);
                        PopulateCurrentOptionsBasedOnReference(filteredReferenceList, current);
                        PopulateIpOptionsBasedOnReference(filteredReferenceList, ip);
                        SetReferenceSelection(string.Empty);
                        UpdateReferenceSelectionBasedOnPower(powerInformation[0], powerInformation[1]);
                        ManageVisibilityOfReferenceSelectionLabels(false, string.Empty);
                    }
                    CheckForSingleReference();
                }
            }
        }

        // Action to be done when the reference name is updated
        private void ChangeReferenceName(object sender, EventArgs e)
        {
            // Runs on every text change: the list and all filters are cleared and kW is forced
            // before matching.
            lstBox.Items.Clear();
            ClearAllFilters();
            // The text is upper-cased with the invariant culture, while StartsWith below is
            // case-sensitive, so a reference matches only if its stored name begins with the
            // upper-case form.
            string commonChar = txtBoxSearch.Text.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            rdBtnKW.Visible = true;
            rdBtnKW.Checked = true;
            rdBtnKW.Enabled = true;
            ToggleDisplayKWtoHP(null, null);

            // An empty search box restores the family filter for the current series instead of
            // listing matches.
            if (string.IsNullOrEmpty(commonChar))
            {
                string familySelection = CheckForSelectionOfFamily();
                string[] powerInformation = CheckForSelectionOfPower();
                string ip = CheckForSelectionOfIp();
                SetFilterForFamily(cmbSeries.SelectedItem.ToString(), familySelection, string.Empty, string.Empty,
                                                     powerInformation[0], powerInformation[1], string.Empty, ip);

                SetReferenceSelection(string.Empty);
                ManageVisibilityOfReferenceSelectionLabels(false, string.Empty);
            }
            else
            {
                // Repainting is suspended while items are added and resumed before sorting.
                lstBox.BeginUpdate();
                foreach (ReferenceInfo tempReference in tempReferenceList)
                {
                    if (tempReference.Reference.StartsWith(commonChar))
                    {
                        lstBox.Items.Add(tempReference.Reference);
                    }
                }
                lstBox.EndUpdate();
                SortReferences(lstBox);
                ManageVisibilityOfReferenceSelectionLabels(false, string.Empty);
            }

            // Example: text with no matching reference turns the box red; one or more matches turn
            // it green.
            if (lstBox.Items.Count == 0)
            {
                txtBoxSearch.ForeColor = Color.Red;
            }
            else
            {
                txtBoxSearch.ForeColor = Color.FromArgb(79, 166, 0);
            }

            // The create button is disabled after every edit until a single reference is adopted.
            if (neraTopologyHmiPresenter != null)
            {
                neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            }

            // A lone match is adopted only when the typed text equals it exactly, so a prefix that
            // narrows to one entry is not yet selected.
            if (lstBox.Items.Count == 1 && commonChar == lstBox.Items[0].ToString())
            {
                CheckForSingleReference();
            }
        }

        //Check for single reference pesent in the list box
        private void CheckForSingleReference()
        {
            // Does nothing unless lstBox holds exactly one entry.
            if (lstBox.Items.Count == 1)
            {
                SetReferenceSelection(lstBox.Items[0].ToString());
                string chosenReferenceName = lstBox.Items[0].ToString();
                // The loop does not stop at the first match, so with duplicate names the last one
                // is cloned; with no match chosenReference keeps its previous value.
                foreach (ReferenceInfo tempReference in tempReferenceList)
                {
                    if (tempReference.Reference == chosenReferenceName)
                    {
                        chosenReference = (ReferenceInfo)tempReference.Clone();
                    }
                }
                // A "Standard" family reference rated "600V" three-phase on these two series is
                // shown in HP only: kW is hidden and HP checked.
                if (chosenReference != null && chosenReference.Family.Equals("Standard") && chosenReference.ThreePhase.Equals("600V") &&this.cmbSeries.SelectedItem != null
              && (this.cmbSeries.SelectedItem.Equals("ATV6xxSeries") ||this.cmbSeries.SelectedItem.Equals("ATV9xxSeries")))    
                {
                    rdBtnKW.Visible = false;
                    rdBtnHP.Visible = true;
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Checked = true;
                    rdBtnKW.Checked = false;
                    ToggleDisplayKWtoHP(null, null);
                }else if(chosenReference != null && (chosenReference.Family.Equals("Standard")
                    || chosenReference.Family.Equals("APMStandard") || chosenReference.Family.Equals("APMLowHarmonic"))
                && (this.cmbSeries.SelectedItem.Equals("ATV6xxSeries")|| this.cmbSeries.SelectedItem.Equals("ATV9xxSeries")))
                {
                    // For these families on these series kW is shown but its checked state is left
                    // unchanged.
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                }
                else
                {
                    // In every other case the display is forced to kW.
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnKW.Checked = true;
                    ToggleDisplayKWtoHP(null, null);
                }

                // Family, voltage and the HP radio button are settled first, so the unit test
                // below sees their final state.
                BackPopulateFamilyAndVoltage(chosenReference, cmbSeries.SelectedItem.ToString());
                ManageHpRadioButton(chosenReference, cmbSeries.SelectedItem.ToString());
                // Re-read from the controls so selectedFamily matches the family back-populated
                // from the reference.
                this.selectedFamily = CheckForSelectionOfFamily();

                // Power is taken from the Power field in kW mode or the HP field in HP mode; with
                // neither unit checked the power selection is left untouched.
                if (rdBtnKW.Checked)
                {
                    this.cmbBoxPower.SelectedItem = chosenReference.Power;
                }
                else if (rdBtnHP.Checked)
                {
                    this.cmbBoxPower.SelectedItem = chosenReference.HP;
                }

                this.cmbBoxCurrent.SelectedItem = chosenReference.Current;
                SelectLatestFermwareVersion(chosenReference);

                if (this.neraTopologyHmiPresenter != null)
                {
                    // The create button is enabled only when the presenter reports no option-board
                    // selection; the cast throws if that request returns null or a non-bool.
                    if (!(bool)neraTopologyHmiPresenter.SendGetInfoRequest(OPTION_BOARD_SELECTION))
                    {
                        neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                    }
                }
            }
        }

        /// <summary>
        /// Pressing Enter adopts a reference whose name equals the text exactly, case included,
        /// without the upper-casing used while typing.
        /// </summary>
        private void txtBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                foreach (ReferenceInfo tempReference in tempReferenceList)
                {
                    // Unlike CheckForSingleReference, this path does not set the current and
                    // enables the create button without checking the option-board state, once per
                    // matching entry.
                    if (tempReference.Reference == txtBoxSearch.Text)
                    {
                        this.chosenReference = (ReferenceInfo)tempReference.Clone();
                        SetReferenceSelection(this.chosenReference.Reference);
                        BackPopulateFamilyAndVoltage(chosenReference, cmbSeries.SelectedItem.ToString());
                        ManageHpRadioButton(chosenReference, cmbSeries.SelectedItem.ToString());

                        if (rdBtnKW.Checked)
                        {
                            this.cmbBoxPower.SelectedItem = chosenReference.Power;
                        }
                        else if (rdBtnHP.Checked)
                        {
                            this.cmbBoxPower.SelectedItem = chosenReference.HP;
                        }

                        SelectLatestFermwareVersion(chosenReference);

                        if (neraTopologyHmiPresenter != null)
                        {
                            neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                        }
                    }
                }
            }
        }
    }
}

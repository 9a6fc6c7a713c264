/*
 * Reacts to user choices in the drive-topology panel's reference section and keeps the other
 * selectors in step with them. Picking a reference in lstBox copies the matching ReferenceInfo
 * into chosenReference. That copy then drives the power unit radio buttons, the power, current, IP
 * and standard combos, the brick pictures through UpdateBrickSelection and the firmware combo
 * through SelectLatestFermwareVersion. Committing a firmware version works the other way round:
 * the references are refiltered from the current power, voltage, family and current selections and
 * the list is repopulated. ToggleDisplayKWtoHP converts the selected power between kW and HP and
 * refills the power combo, while the sort helpers rebuild a combo or list box in comparer order,
 * which drops any selection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using HMIDeviceLibrary.SketchView;
using CommonDtmShared;
using CommonServicesPresenter;
using CommonServicesPanel.Properties;
using GUILibrary;

namespace CommonServicesPanel.DriveIdentificationChange
{
    /// <summary>
    /// Class to hold the topology functionality
    /// </summary>
    public partial class CommonTopologyPanel : SketchViewBase
    {
        /// <summary>
        /// Handles the event that is triggered whenever the selection
        /// of the refernece list of items is changed
        /// </summary>
        /// <param name="sender">list of items of references</param>
        /// <param name="e">event arguments</param>
        private void lstBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Called first, on both the selected path and the cleared path, before any other
            // control is touched.
            CheckIfModifyTopologyCreationForReference(sender);
            if (lstBox.SelectedIndex != -1)
            {
                string selectedReferenceItem = lstBox.SelectedItem.ToString();
                ManageVisibilityOfReferenceSelectionLabels(true, selectedReferenceItem);
                // Looks the selected text up in tempReferenceList and works on a clone of the
                // matching entry. The loop has no break, so with duplicate Reference values the
                // last match wins; with no match chosenReference keeps whatever it held before.
                foreach (ReferenceInfo refInfo in tempReferenceList)
                {
                    if (refInfo.Reference == selectedReferenceItem)
                    {
                        chosenReference = (ReferenceInfo)refInfo.Clone();
                    }
                }
                if (cmbSeries.SelectedItem != null)
                {
                    // Bricks are recomputed only for the ATV6xx and ATV9xx series and only for
                    // families other than Standard and MultiDrive. For example, an APMStandard
                    // reference under ATV9xxSeries passes its PWIC, PWRC, PWRCV and BAFC strings
                    // on to UpdateBrickSelection.
                    if (cmbSeries.SelectedItem.Equals("ATV6xxSeries") || cmbSeries.SelectedItem.Equals("ATV9xxSeries"))
                    {
                        if (!chosenReference.Family.Equals("Standard") && !chosenReference.Family.Equals("MultiDrive"))
                        {
                            UpdateBrickSelection(chosenReference.PWIC, chosenReference.PWRC, chosenReference.PWRCV, chosenReference.BAFC, chosenReference.Family);
                        }
                    }
                }
                // isPowerUnitSet records whether one of the two series-specific rules below has
                // already settled the power unit, so the kW default further down applies only when
                // neither did.
                bool isPowerUnitSet = false;
                // A Standard reference with ThreePhase "600V" on ATV6xx or ATV9xx is shown in HP
                // only. The kW button is hidden, HP is checked, and ToggleDisplayKWtoHP is called
                // directly with null arguments to refill the power combo in HP.
                if (chosenReference != null && chosenReference.Family.Equals("Standard") && chosenReference.ThreePhase.Equals("600V") && cmbSeries.SelectedItem != null)
                {
                    if (cmbSeries.SelectedItem.Equals("ATV6xxSeries") || cmbSeries.SelectedItem.Equals("ATV9xxSeries"))
                    {
                        rdBtnKW.Visible = false;
                        rdBtnHP.Visible = true;
                        rdBtnHP.Enabled = true;
                        rdBtnHP.Checked = true;
                        rdBtnKW.Checked = false;
                        ToggleDisplayKWtoHP(null, null);
                        isPowerUnitSet = true;
                    }
                }
                if (!isPowerUnitSet && chosenReference != null)
                {
                    // For Standard, APMStandard and APMLowHarmonic on these two series, kW is made
                    // visible and enabled but the checked unit is left as it was, so a previous HP
                    // choice survives.
                    if (chosenReference.Family.Equals("Standard") || chosenReference.Family.Equals("APMStandard") || chosenReference.Family.Equals("APMLowHarmonic"))
                    {
                        if (cmbSeries.SelectedItem != null && (cmbSeries.SelectedItem.Equals("ATV6xxSeries") || cmbSeries.SelectedItem.Equals("ATV9xxSeries")))
                        {
                            rdBtnKW.Visible = true;
                            rdBtnKW.Enabled = true;
                            isPowerUnitSet = true;
                        }
                    }
                }
                // Every other case falls back to kW, checking it and refilling the power combo in
                // kW through the same direct call.
                if (!isPowerUnitSet)
                {
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnKW.Checked = true;
                    ToggleDisplayKWtoHP(null, null);
                }
                // The power combo takes the reference's Power or HP string, depending on which
                // unit button ended up checked after the rules above.
                if (rdBtnKW.Checked)
                {
                    cmbBoxPower.SelectedItem = chosenReference.Power;
                }
                else if (rdBtnHP.Checked)
                {
                    cmbBoxPower.SelectedItem = chosenReference.HP;
                }

                cmbBoxCurrent.SelectedItem = chosenReference.Current;
                cmbBoxIP.SelectedItem = chosenReference.IP;
                cmbBoxStandard.SelectedItem = chosenReference.CountryStandard;
                // Shows the chosen reference text through SetReferenceSelection and keeps its
                // family in selectedFamily.
                SetReferenceSelection(chosenReference.Reference);
                selectedFamily = chosenReference.Family;
                // Family and voltage back-population and the HP button rule both need the series
                // name, so they are skipped when no series is selected.
                if (cmbSeries.SelectedItem != null)
                {
                    BackPopulateFamilyAndVoltage(chosenReference, cmbSeries.SelectedItem.ToString());
                    ManageHpRadioButton(chosenReference, cmbSeries.SelectedItem.ToString());
                }
                // Option board combos are refilled from optionBoard1List and optionBoard2List, and
                // then the firmware version is picked for the new reference.
                ChangeComboItems(COMBO_OPTION_BOARD1, optionBoard1List);
                ChangeComboItems(COMBO_OPTION_BOARD2, optionBoard2List);
                SelectLatestFermwareVersion(chosenReference);
            }
            else
            {
                // With no reference selected, the voltage and family selections are cleared and
                // the reference display is emptied.
                ClearAllVoltageSelections();
                ClearAllFamilySelections();
                SetReferenceSelection(string.Empty);
            }
            // Reached on both paths, so outside create mode referenceUpdateComplete is set once
            // for every selection change, a cleared selection included.
            if (!IsCreateModeActivated)
            {
                referenceUpdateComplete.Set();
            }
        }

        /// <summary>
        /// To update the selection of the brick in the checkbox pannel
        /// </summary>
        /// <param name="pwic">no of input brick available for the selected reference</param>
        /// <param name="pwrc">no of rectifier brick available for the selected reference</param>
        /// <param name="pwrcv">no of reverter brick available for the selected reference</param>
        /// <param name="bafc">no of break chopper brick available for the selected reference</param>
        /// <param name="family">family to which the refernece belongs</param>
        private void UpdateBrickSelection(string pwic, string pwrc, string pwrcv, string bafc, string family)
        {
            // Each call starts from the same state: the brick error label is hidden and
            // cbBrickSelection is unchecked.
            lblbrickError.Visible = false;
            cbBrickSelection.Checked = false;
            // For MCECompact, APMStandard and APMLowHarmonic with 12-pulse checked, the rectifier
            // code comes from pwrcv instead of pwrc. Only this call's parameter is replaced, not
            // the reference.
            if (family.Equals("MCECompact") || family.Equals("APMStandard") || family.Equals("APMLowHarmonic") ) {
                if (cb12pulse.Checked) {
                    pwrc = pwrcv;
                }
            }
            // The rectifier pictures are editable only for those three families and only when the
            // inverter and rectifier codes differ. Otherwise they are disabled and greyed with
            // Gainsboro.
            if (!family.Equals("MCECompact") && !family.Equals("APMStandard") && !family.Equals("APMLowHarmonic"))
            {
                picRect1.Enabled = picRect2.Enabled = picRect3.Enabled = picRect3.Enabled = picRect4.Enabled = picRect5.Enabled = picRect6.Enabled = false;
                picRect1.BackColor = picRect2.BackColor = picRect3.BackColor = picRect3.BackColor = picRect4.BackColor = picRect5.BackColor = picRect6.BackColor = Color.Gainsboro;
            }
            else if (pwic.Equals(pwrc))
            {
                picRect1.Enabled = picRect2.Enabled = picRect3.Enabled = picRect3.Enabled = picRect4.Enabled = picRect5.Enabled = picRect6.Enabled = false;
                picRect1.BackColor = picRect2.BackColor = picRect3.BackColor = picRect3.BackColor = picRect4.BackColor = picRect5.BackColor = picRect6.BackColor = Color.Gainsboro;
            }
            else
            {
                picRect1.Enabled = picRect2.Enabled = picRect3.Enabled = picRect3.Enabled = picRect4.Enabled = picRect5.Enabled = picRect6.Enabled = true;
                picRect1.BackColor = picRect2.BackColor = picRect3.BackColor = picRect3.BackColor = picRect4.BackColor = picRect5.BackColor = picRect6.BackColor = Color.Transparent;
            }
            // Same condition as the disabled case above. When the rectifiers are locked, both rows
            // follow pwic alone and get equal counts.
            if ((!family.Equals("MCECompact") && !family.Equals("APMStandard") && !family.Equals("APMLowHarmonic")) || pwic.Equals(pwrc))
            {
                // Each code ticks that many pictures from 1 upward and clears the rest: "1" gives
                // 1, "3" gives 2, "7" gives 3, "15" gives 4, "31" gives 5 and "63" gives 6. A code
                // not in this list leaves the images, labels, noOfInvBricks and noOfRecBricks as
                // they were.
                switch (pwic)
                {
                    case "1":
                        picRect1.Image = Resources.Accept;
                        picInv1.Image = Resources.Accept;
                        picRect2.Image = picInv2.Image = picRect3.Image = picInv3.Image = picRect4.Image = picInv4.Image = picRect5.Image = picInv5.Image = picRect6.Image = picInv6.Image = null;
                        lblInvNumber.Text = "1";
                        lblRecNumber.Text = "1";
                        noOfInvBricks = 1;
                        noOfRecBricks = 1;
                        break;
                    case "3":
                        picRect1.Image = Resources.Accept;
                        picInv1.Image = Resources.Accept;
                        picRect2.Image = Resources.Accept;
                        picInv2.Image = Resources.Accept;
                        picRect3.Image = picInv3.Image = picRect4.Image = picInv4.Image = picRect5.Image = picInv5.Image = picRect6.Image = picInv6.Image = null;
                        lblInvNumber.Text = "2";
                        lblRecNumber.Text = "2";
                        noOfInvBricks = 2;
                        noOfRecBricks = 2;                        
                        break;
                    case "7":
                        picRect1.Image = Resources.Accept;
                        picInv1.Image = Resources.Accept;
                        picRect2.Image = Resources.Accept;
                        picInv2.Image = Resources.Accept;
                        picRect3.Image = Resources.Accept;
                        picInv3.Image = Resources.Accept;
                        picRect4.Image = picInv4.Image = picRect5.Image = picInv5.Image = picRect6.Image = picInv6.Image = null;
                        lblInvNumber.Text = "3";
                        lblRecNumber.Text = "3";
                        noOfInvBricks = 3;
                        noOfRecBricks = 3;
                        break;
                    case "15":
                        picRect1.Image = Resources.Accept;
                        picInv1.Image = Resources.Accept;
                        picRect2.Image = Resources.Accept;
                        picInv2.Image = Resources.Accept;
                        picRect3.Image = Resources.Accept;
                        picInv3.Image = Resources.Accept;
                        picRect4.Image = Resources.Accept;
                        picInv4.Image = Resources.Accept;
                        picRect5.Image = picInv5.Image = picRect6.Image = picInv6.Image = null;
                        lblInvNumber.Text = "4";
                        lblRecNumber.Text = "4";
                        noOfInvBricks = 4;
                        noOfRecBricks = 4;
                        break;
                    case "31":
                        picRect1.Image = Resources.Accept;
                        picInv1.Image = Resources.Accept;
                        picRect2.Image = Resources.Accept;
                        picInv2.Image = Resources.Accept;
                        picRect3.Image = Resources.Accept;
                        picInv3.Image = Resources.Accept;
                        picRect4.Image = Resources.Accept;
                        picInv4.Image = Resources.Accept;
                        picRect5.Image = Resources.Accept;
                        picInv5.Image = Resources.Accept;
                        picRect6.Image = picInv6.Image = null;
                        lblInvNumber.Text = "5";
                        lblRecNumber.Text = "5";
                        noOfInvBricks = 5;
                        noOfRecBricks = 5;
                        break;
                    case "63":
                        picRect1.Image = Resources.Accept;
                        picInv1.Image = Resources.Accept;
                        picRect2.Image = Resources.Accept;
                        picInv2.Image = Resources.Accept;
                        picRect3.Image = Resources.Accept;
                        picInv3.Image = Resources.Accept;
                        picRect4.Image = Resources.Accept;
                        picInv4.Image = Resources.Accept;
                        picRect5.Image = Resources.Accept;
                        picInv5.Image = Resources.Accept;
                        picRect6.Image = Resources.Accept;
                        picInv6.Image = Resources.Accept;
                        lblInvNumber.Text = "6";
                        lblRecNumber.Text = "6";
                        noOfInvBricks = 6;
                        noOfRecBricks = 6;                        
                        break;
                }
            }
            else
            {
                // When the rectifier row is editable, inverters follow pwic and rectifiers follow
                // pwrc independently, using the same code-to-count table. Example: APMStandard
                // with pwic "7", pwrc "3" and 12-pulse off gives 3 inverter and 2 rectifier ticks.
                // With 12-pulse on and pwrcv "7", pwrc becomes "7" and equals pwic, so the locked
                // branch gives 3 and 3.
                switch (pwic)
                {
                    case "1":
                        picInv1.Image = Resources.Accept;
                        picInv2.Image = picInv3.Image = picInv4.Image = picInv5.Image = picInv6.Image = null;
                        lblInvNumber.Text = "1";
                        noOfInvBricks = 1;
                        break;
                    case "3":
                        picInv1.Image = picInv2.Image = Resources.Accept;
                        picInv3.Image = picInv4.Image = picInv5.Image = picInv6.Image = null;
                        lblInvNumber.Text = "2";
                        noOfInvBricks = 2;
                        break;
                    case "7":
                        picInv1.Image = picInv2.Image = picInv3.Image = Resources.Accept;
                        picInv4.Image = picInv5.Image = picInv6.Image = null;
                        lblInvNumber.Text = "3";
                        noOfInvBricks = 3;
                        break;
                    case "15":
                        picInv1.Image = picInv2.Image = picInv3.Image = picInv4.Image = Resources.Accept;
                        picInv5.Image = picInv6.Image = null;
                        lblInvNumber.Text = "4";
                        noOfInvBricks = 4;
                        break;
                    case "31":
                        picInv1.Image = picInv2.Image = picInv3.Image = picInv4.Image = picInv5.Image = Resources.Accept;
                        picInv6.Image = null;
                        lblInvNumber.Text = "5";
                        noOfInvBricks = 5;
                        break;
                    case "63":
                        picInv1.Image = picInv2.Image = picInv3.Image = picInv4.Image = picInv5.Image = picInv6.Image = Resources.Accept;
                        lblInvNumber.Text = "6";
                        noOfInvBricks = 6;
                        break;
                }
                // The rectifier count comes from pwrc, which may already hold the pwrcv value when
                // 12-pulse is checked.
                switch (pwrc)
                {
                    case "1":
                        picRect1.Image = Resources.Accept;
                        picRect2.Image = picRect3.Image = picRect4.Image = picRect5.Image = picRect6.Image = null;
                        lblRecNumber.Text = "1";
                        noOfRecBricks = 1;
                        break;
                    case "3":
                        picRect1.Image = picRect2.Image = Resources.Accept;
                        picRect3.Image = picRect4.Image = picRect5.Image = picRect6.Image = null;
                        lblRecNumber.Text = "2";
                        noOfRecBricks = 2;
                        break;
                    case "7":
                        picRect1.Image = picRect2.Image = picRect3.Image = Resources.Accept;
                        picRect4.Image = picRect5.Image = picRect6.Image = null;
                        lblRecNumber.Text = "3";
                        noOfRecBricks = 3;
                        break;
                    case "15":
                        picRect1.Image = picRect2.Image = picRect3.Image = picRect4.Image = Resources.Accept;
                        picRect5.Image = picRect6.Image = null;
                        lblRecNumber.Text = "4";
                        noOfRecBricks = 4;
                        break;
                    case "31":
                        picRect1.Image = picRect2.Image = picRect3.Image = picRect4.Image = picRect5.Image = Resources.Accept;
                        picRect6.Image = null;
                        lblRecNumber.Text = "5";
                        noOfRecBricks = 5;
                        break;
                    case "63":
                        picRect1.Image = picRect2.Image = picRect3.Image = picRect4.Image = picRect5.Image = picRect6.Image = Resources.Accept;
                        lblRecNumber.Text = "6";
                        noOfRecBricks = 6;
                        break;
                }
            }
        }

        /// <summary>
        /// Select the latest firmware version based on the firmware list in the reference
        /// </summary>
        /// <param name="reference">selected reference</param>
        private void SelectLatestFermwareVersion(ReferenceInfo reference)
        {
            // A null or empty firmware list leaves the version combo untouched.
            List<string> firmwareList = referenceFilterUtility.GetFirmWareListForReference(reference);
            if (firmwareList != null )
            {
                // With exactly one firmware, that version is forced: it is selected when nothing
                // is selected yet, or it replaces a different current choice. In the replacing
                // case IndexOf returns -1 if the combo lacks that version, and setting
                // SelectedIndex to -1 clears the selection.
                if (firmwareList.Count == 1)
                {
                    if (cmbBoxVersion.SelectedItem == null && cmbBoxVersion.Items.Contains(firmwareList[0]))
                    {
                        cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(firmwareList[0]);
                    }
                    else if(cmbBoxVersion.SelectedItem != null && cmbBoxVersion.SelectedItem.ToString() != firmwareList[0])
                    {
                        cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(firmwareList[0]);
                    }
                }
                else if (firmwareList.Count > 1)
                {
                    // With several firmwares, sorting with StringCompare and then reversing puts
                    // the entry that StringCompare orders last at index 0. It is chosen only when
                    // the combo has no selection and contains it, so an existing choice is kept.
                    firmwareList.Sort(new StringCompare());
                    firmwareList.Reverse();
                    if (cmbBoxVersion.SelectedItem == null && cmbBoxVersion.Items.Contains(firmwareList[0]))
                    {
                        cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(firmwareList[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Function to toggle between displaying KW and HP 
        /// </summary>
        private void ToggleDisplayKWtoHP(object sender, EventArgs e)
        {
            // newSelection will hold the converted value and alreadySelectedItem the text that was
            // selected before the switch. Both stay empty when the power combo has no selection.
            string newSelection = string.Empty;
            string alreadySelectedItem = string.Empty;
            // Also called directly with null arguments. It acts on whichever unit button is
            // checked now, while the combo still holds values in the other unit, which is why the
            // selected item is converted.
            if (rdBtnKW.Checked)
            {
                rdBtnHP.Checked = false;
                if (powerList != null && powerList.Count >= 0)
                {
                    //Code to toggle HP to kW
                    if (cmbBoxPower.SelectedItem != null)
                    {
                        alreadySelectedItem = cmbBoxPower.SelectedItem.ToString();
                        // The 690V converter is used when radioBtn3phaseO5 and radioButtonStd are
                        // checked and the series is ATV6xx or ATV9xx; otherwise the general
                        // HP-to-kW conversion applies.
                        if (radioBtn3phaseO5.Checked && radioButtonStd.Checked && cmbSeries.SelectedItem != null
                            && (cmbSeries.SelectedItem.Equals("ATV6xxSeries") || cmbSeries.SelectedItem.Equals("ATV9xxSeries")))
                        {
                            newSelection = referenceFilterUtility.ToggleHPtokW690V(cmbBoxPower.SelectedItem.ToString());
                        }
                        else
                        {
                            newSelection = referenceFilterUtility.ToggleHPtokW(cmbBoxPower.SelectedItem.ToString());
                        }
                    }
                    // The combo is refilled from powerList and the converted value is selected,
                    // after being appended if powerList lacks it. With no converted value, the
                    // previous text is reselected.
                    cmbBoxPower.Items.Clear();
                    foreach (string power in powerList)
                    {
                        cmbBoxPower.Items.Add(power);
                    }
                    if (!string.IsNullOrEmpty(newSelection) && cmbBoxPower.Items.Contains(newSelection))
                    {
                        cmbBoxPower.SelectedItem = newSelection;
                    }
                    else if (!string.IsNullOrEmpty(newSelection) && !cmbBoxPower.Items.Contains(newSelection))
                    {
                        cmbBoxPower.Items.Add(newSelection);
                        cmbBoxPower.SelectedItem = newSelection;
                    }
                    else
                    {
                        cmbBoxPower.SelectedItem = alreadySelectedItem;
                    }
                }
            }
            else if (rdBtnHP.Checked)
            {
                rdBtnKW.Checked = false;
                // Mirrors the kW branch: kW-to-HP conversion, the 690V variant under the same
                // radio and series condition, and a refill from hpList.
                if (hpList != null && hpList.Count >= 0)
                {
                    //code to convert kW to HP and update hmi
                    if (cmbBoxPower.SelectedItem != null)
                    {
                        alreadySelectedItem = cmbBoxPower.SelectedItem.ToString();
                        if (radioBtn3phaseO5.Checked && radioButtonStd.Checked && cmbSeries.SelectedItem != null
                            && (cmbSeries.SelectedItem.Equals("ATV6xxSeries") || cmbSeries.SelectedItem.Equals("ATV9xxSeries")))
                        {
                            newSelection = referenceFilterUtility.TogglekWtoHp690V(cmbBoxPower.SelectedItem.ToString());
                        }
                        else
                        {
                            newSelection = referenceFilterUtility.TogglekWtoHp(cmbBoxPower.SelectedItem.ToString());
                        }
                    }
                    cmbBoxPower.Items.Clear();
                    foreach (string power in hpList)
                    {
                        cmbBoxPower.Items.Add(power);
                    }
                    if (!string.IsNullOrEmpty(newSelection) && cmbBoxPower.Items.Contains(newSelection))
                    {
                        cmbBoxPower.SelectedItem = newSelection;
                    }
                    else if (!string.IsNullOrEmpty(newSelection) && !cmbBoxPower.Items.Contains(newSelection))
                    {
                        cmbBoxPower.Items.Add(newSelection);
                        cmbBoxPower.SelectedItem = newSelection;
                    }
                    else
                    {
                        cmbBoxPower.SelectedItem = alreadySelectedItem;
                    }
                }
            }
            //Sort the power values
            SortComboBoxItems(cmbBoxPower);
            // SortComboBoxItems clears and refills the items, which drops the selection, so
            // newSelection is selected again after sorting.
            cmbBoxPower.SelectedItem = newSelection;
        }

        /// <summary>
        /// Function to toggle between expanding and collapsing of the reference section
        /// </summary>
        private void ToggleExpandCollapseOfRefernceSection(object sender, EventArgs e)
        {
            // isReferenceMinimized describes the state before this click. Expanding restores the
            // height from ReferenceSectionOriginalSize; collapsing shrinks pnlReference to the
            // height of pnlHeaderReference at the original width.
            if (isReferenceMinimized)
            {
                pnlReference.Height = ReferenceSectionOriginalSize.Height;
                pictureBoxRefMinimize.Image = Resources.Up_Arrow;
            }
            else
            {
                pnlReference.Size = new Size(ReferenceSectionOriginalSize.Width, pnlHeaderReference.Height);
                pictureBoxRefMinimize.Image = Resources.Down_Arrow;
            }
            // The flag is flipped only after resizing, so the next click takes the other branch.
            isReferenceMinimized = !isReferenceMinimized;
        }

        /// <summary>
        /// Function to marshal the devicename update to the UI thread
        /// </summary>
        /// <param name="deviceName">string</param>
        private void UpdateDeviceName(string deviceName)
        {
            // When called from a worker thread, the same call is queued onto the control's UI
            // thread with BeginInvoke, and the caller returns without waiting for it.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateDeviceName(deviceName)));
            }
        }
        
        /// <summary>
        /// Handles the selection change commited event of the option boards to determine the option comminted is different from
        /// the last loaded data
        /// </summary>
        /// <param name="sender">options of the option boards</param>
        /// <param name="e">event data</param>
        private void OptionBoardSelectionChangeCommitted(object sender, EventArgs e)
        {
            // The commit only feeds the modify-topology check; the option board choice itself is
            // not read here.
            CheckIfModifyTopologyCreation(sender);
        }

        /// <summary>
        /// Refilters the reference list when a firmware version is committed. The current power,
        /// voltage, family and current selections go to SetReferencesBasedOnFirmware together with
        /// the new version and the series; the power and voltage helpers return pairs whose two
        /// entries are passed as separate arguments. Outside create mode the family comes from
        /// _lastSelectedData instead. cmbSeries must have a selection, because its item is
        /// converted to a string without a check.
        /// </summary>
        private void cmbBoxVersion_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmbBoxVersion.Tag = cmbBoxVersion.Text;
            string[] powerValue = CheckForSelectionOfPower();
            string[] voltageValue = CheckForSelectionOfVoltage();
            string familyValue = CheckForSelectionOfFamily();
            if (!IsCreateModeActivated)
            {
                familyValue = _lastSelectedData.Family;
            }
            string currentValue = CheckForSelectionOfCurrent();

            List<ReferenceInfo> filteredReferencesInfo = referenceFilterUtility.SetReferencesBasedOnFirmware(familyValue, cmbBoxVersion.Text, voltageValue[0], voltageValue[1],
                powerValue[0], powerValue[1], currentValue, cmbSeries.SelectedItem.ToString());

            if (neraTopologyHmiPresenter != null)
            {
                // The presenter is sent CREATE_TOPOLOGY_BTN_MANAGEMENT with false before the list
                // is rebuilt; this step is skipped when no presenter is attached.
                neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            }

            // A null result leaves the reference list and the power options as they were.
            // Otherwise both are rebuilt and the reference display is cleared, so no earlier
            // reference stays shown.
            if (filteredReferencesInfo != null)
            {
                // Getting the filtered refernces based on the power available
                PopulateReferencesBasedOnFilteredList(filteredReferencesInfo);
                // Based on the filtered items update the families and the current and power options
                PopulatePowerOptionsBasedOnReference(filteredReferencesInfo, powerValue[0], powerValue[1]);
                SetReferenceSelection(string.Empty);
            }
            // Runs on both outcomes, after any repopulation.
            CheckForSingleReference();
        }

        /// <summary>
        /// To Sort the value of a given combobox
        /// </summary>
        /// <param name="cmbBox">given combobox</param>
        private void SortComboBoxItems(ComboBox cmbBox)
        {
            // Items are copied with "as string", so any item that is not a string becomes null in
            // the sort input.
            ComboBox.ObjectCollection cmbItems = cmbBox.Items;
            List<string>  items = new List<string>();
            foreach (object item in cmbItems)
            {
                items.Add(item as string);
            }
            items.Sort(new StringCompare());
            // Only the combo named cmbBoxVersion is reversed, which puts it in descending
            // StringCompare order, the same order SelectLatestFermwareVersion uses.
            if (cmbBox.Name == "cmbBoxVersion")
            {
                items.Reverse();
            }
            // Clearing removes the current selection, so callers that need one must set it again
            // afterwards, as ToggleDisplayKWtoHP does.
            cmbBox.Items.Clear();
            cmbBox.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// To Sort the value of a given listbox
        /// </summary>
        /// <param name="lstReferenceBox">given listbox</param>
        private void SortReferences(ListBox lstReferenceBox)
        {
            List<string> references = new List<string>();
            // A null list box is ignored. Items are compared by their ToString text using
            // ReferenceCompare over the invariant-culture comparer and written back as strings, so
            // afterwards the list holds strings rather than the original objects.
            if (lstReferenceBox != null)
            {
                foreach (object reference in lstReferenceBox.Items)
                {
                    references.Add(reference.ToString());
                }
                references.Sort(new ReferenceCompare(StringComparer.InvariantCulture));
                lstReferenceBox.Items.Clear();
                lstReferenceBox.Items.AddRange(references.ToArray());
            }
        }

    }// CommonTopologyPanel
}//CommonServicesPanel.DriveIdentificationChange

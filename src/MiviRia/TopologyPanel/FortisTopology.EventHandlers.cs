/*
 * Event handlers of the topology dialog, where a drive reference is chosen by typing, by list
 * selection or by filters. Every path clones the matching entry of tempReferenceList into
 * chosenReference and back-fills family, voltage, unit, power, current, IP and firmware version
 * from it. The kW/HP radio buttons decide which list the power combo shows and how power is
 * written on OK. Whether OK may be pressed is always sent to the presenter as
 * CREATE_TOPOLOGY_BTN_MANAGEMENT. That decision depends on IsCreateModeActivated and on
 * _lastSelectedData, the values of the topology being edited. ClickingButtonOK packs the final
 * choices into one SelectedReferenceData for the model.
 */
using System;
using System.Collections.Generic;
using MiviRia.Properties;

namespace MiviRia.TopologyPanel
{
    partial class FortisTopology
    {
        /// <summary>
        /// Decides whether OK may be enabled after a reference or option board change, and sends
        /// that decision to the presenter.
        /// </summary>
        private void ManageOkButtonBasedOnOptionBoard()
        {
            bool enableOkButton = false;
            if (_lastSelectedData.Reference != null)
            {
                // When an existing topology is edited (_lastSelectedData.Reference set), OK stays
                // off while all three boards equal the stored ones. Example: stored A, B, C
                // against combos A, B, D fails this test, so OK follows the search and reference
                // check below. A null stored board also fails the test. All three combos need a
                // selected item here.
                if ((_lastSelectedData.OptionBoard1 != null && _lastSelectedData.OptionBoard1.Equals(comboBoxOptionBoard1.SelectedItem.ToString())) &&
                    (_lastSelectedData.OptionBoard2 != null && _lastSelectedData.OptionBoard2.Equals(comboBoxOptionBoard2.SelectedItem.ToString())) &&
                    (_lastSelectedData.OptionBoard3 != null && _lastSelectedData.OptionBoard3.Equals(comboBoxOptionBoard3.SelectedItem.ToString()))
                    )
                {
                    enableOkButton = false;
                }
                else if (txtBoxSearch.Text != string.Empty && chosenReference != null && chosenReference.Reference != null && chosenReference.Reference != string.Empty)
                    enableOkButton = true;
            }
            else if (txtBoxSearch.Text != string.Empty && chosenReference != null && chosenReference.Reference != null && chosenReference.Reference != string.Empty)
                enableOkButton = true;
            
            _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, enableOkButton);
        }
        /// <summary>
        /// This is Event handler for Change of Option Card selection
        /// </summary>
        /// <param name="sender">Object who has sent the event</param>
        /// <param name="e">Event Args</param>
        private void OnComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // While the flag is set the handler does nothing, so selection changes made during a
            // list refill do not start the update chain.
            if (refillingOptionBoardList)
                return;
            UpdateOptionBoardSlotList(comboBoxOptionBoard2);
            UpdateOptionBoardSlotList(comboBoxOptionBoard1);
            UpdateOptionBoardSlotList(comboBoxOptionBoard3);
            CheckIfModifyTopologyCreationForNewModule();
        }

        /// <summary>
        /// This is an override method to validate the dialog box
        /// </summary>
        /// <returns>True if validation succeeds else false</returns>
        protected override bool ValidateDialog()
        {
            bool result = true;

            if (showPartialFactoryMsg)
            {
                // The presenter's answer to PARTIAL_FACTORY_SETTINGS_MSG, sent with
                // moduleModified, is cast to bool. False stops validation and keeps the flag set,
                // so the next OK asks again.
                if (!(bool)_fortisTopologyHmiPresenter.SendSetInfoRequest(PARTIAL_FACTORY_SETTINGS_MSG, moduleModified))
                {
                    result = false;
                }
                else
                {
                    // Both flags are cleared so the message is asked only once per change.
                    showPartialFactoryMsg = false;
                    firmwareModified = false;
                }
            }

            // Short-circuit: base validation runs only when the message was accepted or not
            // needed.
            return result && base.ValidateDialog();
        }
        //Validate OK
        protected override void ClickingButtonOK()
        {
            // Gathers the dialog's selections into one SelectedReferenceData and sends it with
            // UPDATE_VALUE_TO_MODEL. A field whose control has no selection stays unset.
            CommonServicesPresenter.DriveIdentificationChange.SelectedReferenceData refData = new CommonServicesPresenter.DriveIdentificationChange.SelectedReferenceData();

            string focussedTabName = CheckForSelectionOfFamily();

            refData.Family = focussedTabName;

            if (chosenReference != null)
                refData.Reference = chosenReference.Reference;

            if (cmbBoxVersion.SelectedItem != null)
                refData.Version = cmbBoxVersion.SelectedItem.ToString();

            string[] voltageSelection = CheckForSelectionOfVoltage();
            // Voltage is written as first/second only when exactly two parts come back; otherwise
            // it stays unset.
            if (voltageSelection.Length == 2)
                refData.Voltage = voltageSelection[0] + "/" + voltageSelection[1];

            // For Standard, the checked unit comes first and the converted value follows after a
            // slash. References rated 500...690V use the 690V converters, and 600V references in
            // HP mode get no kW part. With neither unit radio checked, Power stays unset.
            if (focussedTabName.Equals("Standard"))
            {
                if (rdBtnKW.Checked)
                {
                    if (chosenReference != null)
                    {
                        if (chosenReference.ThreePhase.Equals("500...690V"))
                            refData.Power = chosenReference.Power + "/" +
                                        referenceFilterUtility.TogglekWtoHp690V(chosenReference.Power);
                        else
                            refData.Power = chosenReference.Power + "/" +
                                        referenceFilterUtility.TogglekWtoHp(chosenReference.Power);
                    }
                }
                else if (rdBtnHP.Checked)
                {
                    if(chosenReference != null)
                    {
                        if (chosenReference.ThreePhase.Equals("600V"))
                            refData.Power = chosenReference.HP;
                        else if (chosenReference.ThreePhase.Equals("500...690V"))
                            refData.Power = chosenReference.HP + "/" +
                                        referenceFilterUtility.ToggleHPtokW690V(chosenReference.HP);
                        else
                            refData.Power = chosenReference.HP + "/" +
                                        referenceFilterUtility.ToggleHPtokW(chosenReference.HP);
                    }
                }
            }
            else
            {
                // The APM families add the converted value only when the reference also carries
                // the other unit; otherwise the single value is sent alone.
                if (chosenReference != null && (focussedTabName.Equals("APMStandard")
                    || focussedTabName.Equals("APMLowHarmonic")))
                {
                    if (rdBtnKW.Checked)
                    {
                        if (!string.IsNullOrEmpty(chosenReference.HP))
                            refData.Power = chosenReference.Power + "/" +
                                    referenceFilterUtility.TogglekWtoHp(chosenReference.Power);
                        else
                            refData.Power = chosenReference.Power;
                    }
                    else if (rdBtnHP.Checked)
                    {
                        if (!string.IsNullOrEmpty(chosenReference.Power))
                            refData.Power = chosenReference.HP + "/" +
                                    referenceFilterUtility.ToggleHPtokW(chosenReference.HP);
                        else
                            refData.Power = chosenReference.HP;
                    }
                }
                else
                {
                    // Other families send kW alone in kW mode, and HP with its kW conversion in HP
                    // mode.
                    if (rdBtnKW.Checked)
                    {
                        if (chosenReference != null)
                            refData.Power = chosenReference.Power;
                    }
                    else if (rdBtnHP.Checked)
                    {
                        if (chosenReference != null)
                            refData.Power = chosenReference.HP + "/" +
                                    referenceFilterUtility.ToggleHPtokW(chosenReference.HP);
                    }
                }
            }
            if (chosenReference != null)
            {
                refData.Current = chosenReference.Current;
                refData.IP = chosenReference.IP;
            }
            refData.DeviceName = txtBoxDeviceName.Text;

            // The family is read again here. Standard has a fixed hardware text, the other
            // families take their radio button's Tag, and an unknown family gives an empty string.
            switch (CheckForSelectionOfFamily())
            {
                case "Standard":
                    refData.HardwareType = "Standard Drive Wall Mounting";
                    break;
                case "FSP":
                    refData.HardwareType = radioButtonFSP.Tag.ToString();
                    break;
                case "MCECompact":
                    refData.HardwareType = radioBtnMCECompact.Tag.ToString();
                    break;
                case "MCELHD":
                    refData.HardwareType = radioBtnMCELH.Tag.ToString();
                    break;
                case "MultiDrive":
                    refData.HardwareType = rbMultiDrive.Tag.ToString();
                    break;
                case "APMStandard":
                    refData.HardwareType = rbAPMStandard.Tag.ToString();
                    break;
                case "APMLowHarmonic":
                    refData.HardwareType = rbAPMRegen.Tag.ToString();
                    break;
                default:
                    refData.HardwareType = string.Empty;
                    break;
            }

            if (comboBoxOptionBoard1.SelectedItem != null)
                refData.OptionBoard1 = comboBoxOptionBoard1.SelectedItem.ToString();

            if (comboBoxOptionBoard2.SelectedItem != null)
                refData.OptionBoard2 = comboBoxOptionBoard2.SelectedItem.ToString();

            if (comboBoxOptionBoard3.SelectedItem != null)
                refData.OptionBoard3 = comboBoxOptionBoard3.SelectedItem.ToString();

            if (_fortisTopologyHmiPresenter != null)
                _fortisTopologyHmiPresenter.SendSetInfoRequest(UPDATE_VALUE_TO_MODEL, refData);
        }
        /// <summary>
        /// Runs on every search text change: rebuilds the reference list from the text or from the
        /// filters, and colours the text box by the result.
        /// </summary>
        private void ChangeReferenceName(object sender, System.EventArgs e)
        {
            lstBox.Items.Clear();

            ClearAllFilters();

            string search = txtBoxSearch.Text.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

            rdBtnKW.Visible = true;
            rdBtnKW.Enabled = true;
            // Each edit resets the unit to kW and redraws the power list in kW.
            rdBtnKW.Checked = true;
            ToggleDisplayKWtoHP(null, null);

            // With an empty search, the filters are reapplied from the family, power and IP
            // selections, passing empty strings for the other criteria, and the reference
            // selection is cleared.
            if (string.IsNullOrEmpty(search))
            {
                string selectedFamily = CheckForSelectionOfFamily();
                string[] powerSelection = CheckForSelectionOfPower();
                string currentSelection = CheckForSelectionOfIp();

                SetFilterForFamily(selectedFamily, string.Empty, string.Empty, powerSelection[0], powerSelection[1],
                                   string.Empty, currentSelection);

                SetReferenceSelection(string.Empty);

                ManageVisibilityOfReferenceSelectionLabels(true);
            }
            else
            {
                lstBox.BeginUpdate();

                // With a non-empty search, the upper-cased text is matched as a prefix of every
                // known reference; e.g. abc lists every reference starting with ABC. The list is
                // sorted afterwards.
                foreach (ReferenceInfo refInfo in tempReferenceList)
                {
                    if (refInfo.Reference.StartsWith(search))
                        lstBox.Items.Add(refInfo.Reference);
                }

                lstBox.EndUpdate();
                SortReferences(lstBox);

                lblReferenceHighlight.Text = string.Empty;

                ManageVisibilityOfReferenceSelectionLabels(true);
            }

            // Red when nothing matches, green otherwise.
            txtBoxSearch.ForeColor = lstBox.Items.Count == 0
                                         ? System.Drawing.Color.Red
                                         : System.Drawing.Color.FromArgb(79, 166, 0);
            if (_fortisTopologyHmiPresenter!=null)
            { 
            // Any edit first disables OK; only a later selection path turns it on again.
            _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            }
            // Auto-selection needs the single match to equal the whole search text, so a prefix
            // that happens to leave one reference does not select it.
            if (lstBox.Items.Count == 1 && search == lstBox.Items[0].ToString())
            {
                CheckForSingleReference();
            }
        }

        /// <summary>
        /// Takes the only list entry as the chosen reference and back-fills the rest of the dialog
        /// from it. With zero or several entries it only disables OK.
        /// </summary>
        private void CheckForSingleReference()
        {
            if (lstBox.Items.Count == 1)
            {
                lstBox.SelectedItem = lstBox.Items[0];
                SetReferenceSelection(lstBox.Items[0].ToString());

                ManageVisibilityOfReferenceSelectionLabels(false);

                string refLocal = lstBox.Items[0].ToString();
                // Every entry with that reference is cloned, so the last match wins. With no
                // match, chosenReference keeps its earlier value.
                foreach (ReferenceInfo refInfo in tempReferenceList)
                {
                    if (refInfo.Reference == refLocal)
                        chosenReference = (ReferenceInfo)refInfo.Clone();
                }

                // Standard 600V references are HP only, so kW is hidden and HP is forced. Standard
                // and APM references keep the current unit, and other families are forced to kW.
                if(chosenReference != null && chosenReference.Family.Equals("Standard") && chosenReference.ThreePhase.Equals("600V"))
                {
                    rdBtnKW.Visible = false;
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    rdBtnHP.Checked = true;
                    rdBtnKW.Checked = false;
                    ToggleDisplayKWtoHP(null, null);
                }
                else if (chosenReference != null && (chosenReference.Family.Equals("Standard") || chosenReference.Family.Equals("APMStandard")
                    || chosenReference.Family.Equals("APMLowHarmonic")))
                {
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                }
                else
                {
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnKW.Checked = true;
                    ToggleDisplayKWtoHP(null, null);
                }

                BackPopulateFamilyAndVoltage(chosenReference);

                ManageHpRadioButton(chosenReference);

                selectedFamily = CheckForSelectionOfFamily();
                PopulateVoltageOptionsBasedOnFamily(selectedFamily);

                // Power is picked in the unit now checked, after the family, voltage and HP radio
                // have been updated.
                if (rdBtnKW.Checked)
                    cmbBoxPower.SelectedItem = chosenReference.Power;
                else if (rdBtnHP.Checked)
                    cmbBoxPower.SelectedItem = chosenReference.HP;

                cmbBoxCurrent.SelectedItem = chosenReference.Current;

                SelectFwVersion();

                if (_fortisTopologyHmiPresenter != null)
                {
                    // When the presenter reports no OPTION_BOARD_SELECTION, one reference is
                    // enough for OK. Otherwise the option boards are compared with the stored
                    // ones.
                    if (!(bool)_fortisTopologyHmiPresenter.SendGetInfoRequest(OPTION_BOARD_SELECTION))
                    {
                        _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                    }
                    else
                    {
                        ManageOkButtonBasedOnOptionBoard();
                    }
                }
            }
            else
            {
                _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            }
        }

        private void txtBoxSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter accepts the text only when it equals a reference exactly, case included,
            // unlike the upper-cased prefix search.
            if (e.KeyChar == '\r')
            {
                foreach (ReferenceInfo refInfo in tempReferenceList)
                {
                    if (refInfo.Reference == txtBoxSearch.Text)
                    {
                        chosenReference = (ReferenceInfo)refInfo.Clone();

                        SetReferenceSelection(chosenReference.Reference);
                        ManageVisibilityOfReferenceSelectionLabels(false);

                        BackPopulateFamilyAndVoltage(chosenReference);

                        ManageHpRadioButton(chosenReference);

                        if (rdBtnKW.Checked)
                            cmbBoxPower.SelectedItem = chosenReference.Power;
                        else if (rdBtnHP.Checked)
                            cmbBoxPower.SelectedItem = chosenReference.HP;

                        // This calls SelectLatestFermwareVersion directly, so an edited topology's
                        // stored version is not restored here. OK is enabled without the option
                        // board comparison.
                        SelectLatestFermwareVersion(chosenReference);

                        if (_fortisTopologyHmiPresenter != null)
                        {
                            _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the version list for the chosen reference. When editing, it restores the stored
        /// version if the refill selected none.
        /// </summary>
        private void SelectFwVersion()
        {
            if (chosenReference != null)
            {
                bool isEditMode = false;
                // Edit mode means _lastSelectedData has a Version.
                if(_lastSelectedData != null && _lastSelectedData.Version!=null)
                    isEditMode = true;
                SelectLatestFermwareVersion(chosenReference);
                if(isEditMode)
                {
                    CheckIfModifyTopologyCreationForNewModule();
                    // IndexOf gives -1 when the stored version is not offered, which leaves the
                    // box empty.
                    if(cmbBoxVersion.SelectedItem == null)
                        cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(_lastSelectedData.Version);
                }
            }
        }
        /// <summary>
        /// Handles a new list selection: clones the reference, sets the unit buttons and power,
        /// refills voltage, option board and firmware lists, and decides OK.
        /// </summary>
        private void lstBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Runs first, before chosenReference is replaced by the new selection.
            CheckIfModifyTopologyCreationForReference(sender);
            if (lstBox.SelectedIndex != -1)
            {
                string refLocal = lstBox.SelectedItem.ToString();
                foreach (ReferenceInfo refInfo in tempReferenceList)
                {
                    if (refInfo.Reference == refLocal)
                        chosenReference = (ReferenceInfo)refInfo.Clone();
                }

                if (chosenReference != null && chosenReference.Family.Equals("Standard") && chosenReference.ThreePhase.Equals("600V"))
                {
                    rdBtnKW.Visible = false;
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    rdBtnHP.Checked = true;
                    rdBtnKW.Checked = false;
                    ToggleDisplayKWtoHP(null, null);

                }
                else if (chosenReference != null && (chosenReference.Family.Equals("Standard") || chosenReference.Family.Equals("APMStandard")
                    || chosenReference.Family.Equals("APMLowHarmonic")))
                {
                    // For Standard and APM references, each unit button is shown only when the
                    // reference has a value in that unit.
                    if (!string.IsNullOrEmpty(chosenReference.Power))
                    {
                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                    }
                    else
                    {
                        rdBtnKW.Visible = false;
                        rdBtnKW.Enabled = false;
                    }
                    if (!string.IsNullOrEmpty(chosenReference.HP))
                    {
                        rdBtnHP.Visible = true;
                        rdBtnHP.Enabled = true;
                    }
                    else
                    {
                        rdBtnHP.Visible = false;
                        rdBtnHP.Enabled = false;
                    }
                }
                else
                {
                    rdBtnKW.Visible = true;
                    rdBtnKW.Enabled = true;
                    rdBtnKW.Checked = true;
                    ToggleDisplayKWtoHP(null, null);
                }

                // If the checked unit has no value, the other unit is checked instead. For
                // example, an APM reference with only an HP value, while kW is checked, switches
                // to HP and selects that value.
                if (rdBtnKW.Checked)
                {
                    if (!string.IsNullOrEmpty(chosenReference.Power))
                    {
                        ToggleDisplayKWtoHP(null, null);
                        cmbBoxPower.SelectedItem = chosenReference.Power;
                    }
                    else if (!string.IsNullOrEmpty(chosenReference.HP))
                    {
                        rdBtnHP.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                        cmbBoxPower.SelectedItem = chosenReference.HP;
                    }                               
                }
                else if (rdBtnHP.Checked)
                {
                    if (!string.IsNullOrEmpty(chosenReference.HP))
                    {
                        ToggleDisplayKWtoHP(null, null);
                        cmbBoxPower.SelectedItem = chosenReference.HP;                       
                    }
                    else if (!string.IsNullOrEmpty(chosenReference.Power))
                    {
                        rdBtnKW.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                        cmbBoxPower.SelectedItem = chosenReference.Power;                        
                    }
                }

                cmbBoxCurrent.SelectedItem = chosenReference.Current;
                cmbBoxIP.SelectedItem = chosenReference.IP;

                SetReferenceSelection(chosenReference.Reference);
                ManageVisibilityOfReferenceSelectionLabels(false);

                selectedFamily = chosenReference.Family;

                PopulateVoltageOptionsBasedOnFamily(selectedFamily);

                BackPopulateFamilyAndVoltage(chosenReference);

                ManageHpRadioButton(chosenReference);

                // Option board lists are refilled for the new reference before the firmware
                // version is chosen.
                ChangeComboItems(FortisTopology.COMBO_OPTION_BOARD1, optionBoard1List);
                ChangeComboItems(FortisTopology.COMBO_OPTION_BOARD2, optionBoard2List);
                ChangeComboItems(FortisTopology.COMBO_OPTION_BOARD3, optionBoard3List);

                SelectFwVersion();
                if (_fortisTopologyHmiPresenter !=null)
                {
                    // Any selection enables OK. In create mode ManageOkButtonBasedOnOptionBoard
                    // then decides again and may turn it off. In modify mode OK is sent again once
                    // buildReferenceObjectsForModifyComplete is set.
                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                
                    if (!IsCreateModeActivated)
                    {
                        if (buildReferenceObjectsForModifyComplete)
                        {
                             _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                        }
                    }
                    else
                    {
                        ManageOkButtonBasedOnOptionBoard();
                    }
                }
            }
            else
            {
                // Deselecting clears voltage, family and the selection label, but chosenReference
                // keeps its value.
                ClearAllVoltageSelections();
                ClearAllFamilySelections();
                SetReferenceSelection(string.Empty);
            }
            // In modify mode referenceUpdateComplete is set after every change, whether or not an
            // item is selected.
            if (!IsCreateModeActivated)
            {
                referenceUpdateComplete.Set();
            }
        }

        /// <summary>
        /// Refills the version combo with the reference's firmware versions, without duplicates,
        /// and picks one. It takes the only version if there is one. Otherwise it keeps the last
        /// committed choice held in Tag when still valid, or else takes the first version after
        /// sorting with StringCompare and reversing.
        /// </summary>
        private void SelectLatestFermwareVersion(ReferenceInfo reference)
        {
            List<string> allValidFirmware = referenceFilterUtility.GetFirmWareListForReference(reference);
            cmbBoxVersion.Items.Clear();
            cmbBoxVersion.BeginUpdate();
            foreach (string item in allValidFirmware)
            {
                if (!cmbBoxVersion.Items.Contains(item))
                {
                    cmbBoxVersion.Items.Add(item);
                }
            }
            // SortComboBoxItems reverses this box, so items appear in reverse StringCompare order.
            // The selection is cleared so the rules below start from nothing.
            if(cmbBoxVersion.Items.Count>0)
            {
                SortComboBoxItems(cmbBoxVersion);
                cmbBoxVersion.SelectedIndex = -1;
            }
            cmbBoxVersion.EndUpdate();
            if (allValidFirmware != null)
            {
                if (allValidFirmware.Count == 1)
                {
                    if (cmbBoxVersion.SelectedItem == null && cmbBoxVersion.Items.Contains(allValidFirmware[0]))
                    {
                        cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(allValidFirmware[0]);
                    }
                    else if(cmbBoxVersion.SelectedItem != null && cmbBoxVersion.SelectedItem.ToString() != allValidFirmware[0])
                    {
                        cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(allValidFirmware[0]);
                    }
                }
                else if (allValidFirmware.Count > 1)
                {
                    // Tag holds the text of the last committed version. It is reused when the
                    // reference still offers it; otherwise the selection is dropped.
                    if (cmbBoxVersion.Tag != null)
                    {
                        string firmwareVersion = cmbBoxVersion.Tag.ToString();
                        if (allValidFirmware.Contains(firmwareVersion))
                        {
                            if (cmbBoxVersion.SelectedItem == null)
                            {
                                cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(firmwareVersion);
                            }
                        }
                        else
                        {
                            cmbBoxVersion.SelectedItem = null;
                            cmbBoxVersion.SelectedIndex = -1;
                        }
                    }
                    if (cmbBoxVersion.SelectedItem == null)
                    {
                        // Sorting then reversing makes index 0 the last version in StringCompare
                        // order, the same one that heads the combo list.
                        allValidFirmware.Sort(new StringCompare());
                        allValidFirmware.Reverse();
                        if (cmbBoxVersion.Items.Contains(allValidFirmware[0]))
                        {
                            cmbBoxVersion.SelectedIndex = cmbBoxVersion.Items.IndexOf(allValidFirmware[0]);
                        }
                    }
                }
                // Called only when the firmware list is not null.
                UpdateComboBox3Visibility();
            }
        }

        /// <summary>
        /// Switches the power combo between the kW and HP lists. The selected value is converted so
        /// the same power stays selected.
        /// </summary>
        private void ToggleDisplayKWtoHP(object sender, System.EventArgs e)
        {
            string toggledDispValue = string.Empty;
            string selectedValue = string.Empty;
            if (rdBtnKW.Checked)
            {
                rdBtnHP.Checked = false;

                // In kW mode the selected value is converted to kW, using the 690V converter when
                // radioBtn3phaseO5 and radioButtonStd are both checked. For the reference
                // ATV930U30Y6 the result is replaced by 3kW.
                if (powerList != null && powerList.Count >= 0)
                {
                    if (cmbBoxPower.SelectedItem != null)
                    {

                        selectedValue = cmbBoxPower.SelectedItem.ToString();
                        if (radioBtn3phaseO5.Checked && radioButtonStd.Checked)
                        {
                            toggledDispValue = referenceFilterUtility.ToggleHPtokW690V(cmbBoxPower.SelectedItem.ToString());
                            if (lstBox.SelectedItem != null && lstBox.SelectedItem.Equals("ATV930U30Y6"))
                                toggledDispValue = "3kW";

                        }
                        else
                        {
                            toggledDispValue = referenceFilterUtility.ToggleHPtokW(cmbBoxPower.SelectedItem.ToString());
                           
                        }
                    }

                    cmbBoxPower.Items.Clear();

                    foreach (string item in powerList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            cmbBoxPower.Items.Add(item);
                        }
                    }

                    // A converted value missing from the list is added so it can still be
                    // selected. When nothing was converted, the earlier text is selected again.
                    if (!string.IsNullOrEmpty(toggledDispValue) && cmbBoxPower.Items.Contains(toggledDispValue))
                    {
                        cmbBoxPower.SelectedItem = toggledDispValue;
                    }
                    else if (!string.IsNullOrEmpty(toggledDispValue) && !cmbBoxPower.Items.Contains(toggledDispValue))
                    {
                        cmbBoxPower.Items.Add(toggledDispValue);
                        cmbBoxPower.SelectedItem = toggledDispValue;
                    }
                    else
                    {
                        cmbBoxPower.SelectedItem = selectedValue;
                    }
                    
                }
            }
            else if (rdBtnHP.Checked)
            {
                // HP mode mirrors the kW branch, with the HP list and the kW-to-HP converters.
                rdBtnKW.Checked = false;

                if (hpList != null && hpList.Count >= 0)
                {                  
                    if (cmbBoxPower.SelectedItem != null)
                    {
                        selectedValue = cmbBoxPower.SelectedItem.ToString();
                        if (radioBtn3phaseO5.Checked && radioButtonStd.Checked)
                        {
                            toggledDispValue = referenceFilterUtility.TogglekWtoHp690V(cmbBoxPower.SelectedItem.ToString());
                        }
                        else
                        {
                            toggledDispValue = referenceFilterUtility.TogglekWtoHp(cmbBoxPower.SelectedItem.ToString());
                        }
                    }
                    cmbBoxPower.Items.Clear();

                    foreach (string item in hpList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            cmbBoxPower.Items.Add(item);
                        }
                    }
                    if (!string.IsNullOrEmpty(toggledDispValue) && cmbBoxPower.Items.Contains(toggledDispValue))
                    {
                        cmbBoxPower.SelectedItem = toggledDispValue;
                    }
                    else if (!string.IsNullOrEmpty(toggledDispValue) && !cmbBoxPower.Items.Contains(toggledDispValue))
                    {
                        cmbBoxPower.Items.Add(toggledDispValue);
                        cmbBoxPower.SelectedItem = toggledDispValue;
                    }
                    else
                    {
                        cmbBoxPower.SelectedItem = selectedValue;
                    }
                }
            }
            // Sorting rebuilds the items, which drops the selection, so the converted value is
            // selected again afterwards.
            SortComboBoxItems(cmbBoxPower);
            cmbBoxPower.SelectedItem = toggledDispValue;
        }        

        private void ToggleExpandCollapseOfRefernceSection(object sender, System.EventArgs e)
        {
            // The expanded height comes from ReferenceSectionOriginalSize; collapsed, only the
            // header's height remains. Each read of a Resources arrow draws a new bitmap.
            if (isReferenceMinimized)
            {
                pnlReference.Height = ReferenceSectionOriginalSize.Height;
                pictureBoxRefMinimize.Image = global::MiviRia.Properties.Resources.Up_Arrow;
            }
            else
            {
                pnlReference.Size = new System.Drawing.Size(ReferenceSectionOriginalSize.Width, pnlHeaderReference.Height);
                pictureBoxRefMinimize.Image = global::MiviRia.Properties.Resources.Down_Arrow;
            }

            isReferenceMinimized = !isReferenceMinimized;
        }

        private void ToggleCollapseExpandOfOptionBoard(object sender, System.EventArgs e)
        {
            // Same collapse scheme for the option board section, with its own saved size and flag.
            if (isOptionBoardMinimized)
            {
                panelOBMain.Height = OptionBoardSectionOriginalSize.Height;
                pictureBoxOBMinimize.Image = global::MiviRia.Properties.Resources.Up_Arrow;
            }
            else
            {
                panelOBMain.Size = new System.Drawing.Size(OptionBoardSectionOriginalSize.Width, panelOBHeader.Height);
                pictureBoxOBMinimize.Image = global::MiviRia.Properties.Resources.Down_Arrow;
            }

            isOptionBoardMinimized = !isOptionBoardMinimized;
        }

        /// <summary>
        /// Method to validate deviceName. 
        /// Provides popup to user and suppress the special characters which are not allowed for
        /// deviceName text box.
        /// </summary>
        /// <param name="sender">Object which raises event</param>
        /// <param name="e">Arguments passed</param>
        private void ValidateDeviceName(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Shift+2 is blocked in the device name and a tooltip tells the user. The flag stops
            // the TextChanged handler from reacting as well.
            if (e.KeyCode == System.Windows.Forms.Keys.D2 && e.Shift)
            {
                e.SuppressKeyPress = true;
                _suppressKeyPressForDeviceName = true;
                toolTip.Show(Resources.ENTERED_WRONG_CHARACTER, this);               
            }
            else
            {
                _suppressKeyPressForDeviceName = false;
                // KeyDown runs before the text changes, so this compares the text as it was before
                // the key; txtBoxDeviceName_TextChanged repeats the check on the new text. OK is
                // enabled only when editing a topology whose name now differs from the stored one.
                if ((_lastSelectedData.Reference != null)
                    && ((chosenReference.ToString() != string.Empty) && txtBoxSearch.Text != string.Empty) && (!txtBoxDeviceName.Text.Equals(_lastSelectedData.DeviceName)))
                {
                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                }
            }                       
        }

        private void UpdateDeviceName(string deviceName)
        {
            // Can be called from another thread. BeginInvoke queues the update and returns
            // immediately.
            if (this.InvokeRequired)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { UpdateDeviceName(deviceName); }));
            }
            else
            {
                txtBoxDeviceName.Text = deviceName;
            }
        }

        private void OptionBoardSelectionChangeCommitted(object sender, System.EventArgs e)
        {
            CheckIfModifyTopologyCreation(sender);
        }
        private void cmbBoxVersion_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Tag keeps the committed version so SelectLatestFermwareVersion can keep it when the
            // version list is refilled.
            cmbBoxVersion.Tag = cmbBoxVersion.Text;
            string[] powerSelection = CheckForSelectionOfPower();
            string[] voltageSelection = CheckForSelectionOfVoltage();
            string familySelection = CheckForSelectionOfFamily();
            // In modify mode the family stored for the edited topology is used, not the UI
            // selection.
            if (!IsCreateModeActivated)
            {
                familySelection = _lastSelectedData.Family;
            }
            string currentSelection = CheckForSelectionOfCurrent();
            String ipSelection = CheckForSelectionOfIp();

            // References are filtered by the chosen version together with the other current
            // selections. The list and power options are refilled and the selection cleared.
            // CheckForSingleReference then picks the reference if only one remains.
            List<ReferenceInfo> refInfoList = referenceFilterUtility.SetReferencesBasedOnFirmware(familySelection, cmbBoxVersion.Text, voltageSelection[0],
                                        voltageSelection[1],
                                        powerSelection[0], powerSelection[1],
                                        currentSelection, ipSelection);
            if (refInfoList != null)
            {
                PopulateReferencesBasedOnFilteredList(refInfoList);
                PopulatePowerOptionsBasedOnReference(refInfoList, powerSelection[0],
                                                        powerSelection[1]);
                SetReferenceSelection(string.Empty);
            }
            CheckForSingleReference();

            // Option board slot lists are refreshed only when a family is known.
            if (!string.IsNullOrEmpty(familySelection))
            {
                UpdateOptionBoardSlotList(comboBoxOptionBoard1);
                UpdateOptionBoardSlotList(comboBoxOptionBoard2);
                UpdateOptionBoardSlotList(comboBoxOptionBoard3);
            }

            if (!IsCreateModeActivated)
            {
                // In modify mode OK is enabled when a reference is still selected in the list.
                if (lstBox.SelectedItem != null && _fortisTopologyHmiPresenter != null)
                {
                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                }
            }
        }

        /// <summary>
        /// Rebuilds a combo's items in StringCompare order; only the box named cmbBoxVersion is
        /// reversed. Non-string items become null through the as cast. The rebuild drops the
        /// selection, so callers select again afterwards.
        /// </summary>
        private void SortComboBoxItems(System.Windows.Forms.ComboBox cmbBox)
        {            
            System.Windows.Forms.ComboBox.ObjectCollection comboBoxItems = cmbBox.Items;
            List<string> lstItems = new List<string>();

            foreach (object item in comboBoxItems)
            {
                lstItems.Add(item as string);
            }

            lstItems.Sort(new StringCompare());

            if (cmbBox.Name == "cmbBoxVersion")
            {
                lstItems.Reverse();
            }

            cmbBox.Items.Clear();

            cmbBox.Items.AddRange(lstItems.ToArray());
        }

        /// <summary>
        /// Rebuilds the list in ReferenceCompare order using the invariant-culture comparer. As
        /// with the combo sort, the selection is lost.
        /// </summary>
        private void SortReferences(System.Windows.Forms.ListBox lstReferenceBox)
        {
            List<string> arrayToSort = new List<string>();

            if (lstReferenceBox != null)
            {
                foreach (var item in lstReferenceBox.Items)
                {
                    arrayToSort.Add(item.ToString());
                }
            }

            StringComparer cInvariant = StringComparer.InvariantCulture;

            arrayToSort.Sort(new ReferenceCompare(cInvariant));

            lstReferenceBox.Items.Clear();

            lstReferenceBox.Items.AddRange(arrayToSort.ToArray());
        }

        private void SetFilterForIP(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ComboBox cmbBoxIp = sender as System.Windows.Forms.ComboBox;

            string[] powerSelection = CheckForSelectionOfPower();
            string[] voltageSelection = CheckForSelectionOfVoltage();
            string familySelection = CheckForSelectionOfFamily();            
            string currentSelection = CheckForSelectionOfCurrent();
            // Refilters by the IP just chosen, together with family, voltage, power and current;
            // the IP combo must have a selected item. OK is disabled and the reference, power and
            // current lists are refilled. CheckForSingleReference runs even when sender is not a
            // combo.
            if (cmbBoxIp != null)
            {
                List<ReferenceInfo> refInfoList = referenceFilterUtility.SetReferencesBasedOnIp(familySelection,
                                        voltageSelection[0],
                                        voltageSelection[1],
                                        powerSelection[0], powerSelection[1],
                                        currentSelection,
                                        cmbBoxIp.SelectedItem.ToString());
                if (_fortisTopologyHmiPresenter != null)
                {
                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                }
                if (refInfoList != null)
                {
                    PopulateReferencesBasedOnFilteredList(refInfoList);
                    PopulatePowerOptionsBasedOnReference(refInfoList, powerSelection[0], powerSelection[1]);
                    PopulateCurrentOptionsBasedOnReference(refInfoList, currentSelection);
                }
            }
            CheckForSingleReference();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void txtBoxDeviceName_TextChanged(object sender, EventArgs e)
        {            
            // Skipped right after a suppressed Shift+2. Otherwise it applies the same edit-mode
            // rule as ValidateDeviceName, here to the updated text.
            if (!_suppressKeyPressForDeviceName)
            {
                if ((_lastSelectedData.Reference != null)
                    && ((chosenReference.ToString() != string.Empty) && txtBoxSearch.Text != string.Empty) && (!txtBoxDeviceName.Text.Equals(_lastSelectedData.DeviceName)))
                {
                    _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, true);
                }
            }
        }

        private void SetSEPInformationPanalVisibility()
        {
            if(_fortisTopologyHmiPresenter!=null)
            {
                bool isSepSetupAvailable = (bool) _fortisTopologyHmiPresenter.SendGetInfoRequest("SEPStatus");
                bool isPartnerIsPS3fdt = _fortisTopologyHmiPresenter.IsPS3FDT();

                // The panel shows only when the presenter's SEPStatus is false and the partner is
                // not PS3FDT. Without a presenter, the visibility is left as it is.
                pnlSEPInformatioin.Visible = !isPartnerIsPS3fdt && !isSepSetupAvailable ;
            }
        }
    }
}

/*
 * Event handlers for a drive identification panel that narrow a list of drive references, let the
 * user pick power bricks and a serial number, and send the result to a presenter. The IP and
 * country standard filters read the other current selections, ask `referenceFilterUtility` for
 * matching references, and refill the dependent option lists. A series change either restores the
 * presenter's previous selection or starts create mode with cleared selections. Brick picture
 * boxes in `brickSelectionPanel` count as selected while they show an image. Apply folds
 * `chosenReference`, the combo boxes, the serial box and those picture boxes into one
 * `SelectedReferenceData` and sends it through `neraTopologyHmiPresenter`.
 */
namespace CommonServicesPanel.DriveIdentificationChange
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using CommonServicesPresenter.DriveIdentificationChange;
    using HMIDeviceLibrary.SketchView;

    public partial class CommonTopologyPanel : SketchViewBase
    {
        #region Event Handler Methods
        /// <summary>
        /// Runs when the IP filter changes and combines it with the power, voltage, family and
        /// current selections. The power and voltage helpers must return at least two elements,
        /// because indexes 0 and 1 are read. The combo box must have a selected item, or
        /// `SelectedItem.ToString()` throws.
        /// </summary>
        private void SetFilterForIP(object sender, EventArgs e)
        {
            ComboBox comboboxSender = sender as ComboBox;
            if (comboboxSender != null)
            {
                string[] power = CheckForSelectionOfPower();
                string[] currentVoltage = CheckForSelectionOfVoltage();
                string family = CheckForSelectionOfFamily();
                string current = CheckForSelectionOfCurrent();

                // The IP value goes in as the seventh argument. The trailing empty string leaves
                // the last filter slot unset.
                List<ReferenceInfo> listOfReference = referenceFilterUtility.SetReferencesBasedOnIp(family, currentVoltage[0], currentVoltage[1], power[0], power[1], current,
                    comboboxSender.SelectedItem.ToString(), string.Empty);

                if (neraTopologyHmiPresenter != null)
                {
                    // Sent before the lists are refilled, and sent even when the filter returns
                    // null.
                    neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                }

                // A null result leaves the current reference, power and current lists as they are.
                // `CheckForSingleReference` below still runs.
                if (listOfReference != null)
                {
                    this.PopulateReferencesBasedOnFilteredList(listOfReference);
                    this.PopulatePowerOptionsBasedOnReference(listOfReference, power[0], power[1]);
                    this.PopulateCurrentOptionsBasedOnReference(listOfReference, current);
                }

                CheckForSingleReference();
            }
        }

        /// <summary>
        /// Does the same as `SetFilterForIP`, but the country standard is the changing filter and
        /// the current IP selection is also passed in, so the IP list is refilled as well.
        /// </summary>
        private void SetFilterForCountryStandard(object sender, EventArgs e)
        {
            ComboBox comboboxSender = sender as ComboBox;
            if (comboboxSender != null)
            {
                string[] power = CheckForSelectionOfPower();
                string[] currentVoltage = CheckForSelectionOfVoltage();
                string family = CheckForSelectionOfFamily();
                string current = CheckForSelectionOfCurrent();
                string ip = CheckForSelectionOfIp();

                // The IP selection comes before the country standard here, in the slot order that
                // `SetReferencesBasedOnCountryStandard` expects. The trailing empty string leaves
                // the last slot unset.
                List<ReferenceInfo> listOfReference = referenceFilterUtility.SetReferencesBasedOnCountryStandard(family, currentVoltage[0], currentVoltage[1], power[0], power[1], current,
                    ip, comboboxSender.SelectedItem.ToString(), string.Empty);

                if (neraTopologyHmiPresenter != null)
                {
                    neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                }

                if (listOfReference != null)
                {
                    this.PopulateReferencesBasedOnFilteredList(listOfReference);
                    this.PopulatePowerOptionsBasedOnReference(listOfReference, power[0], power[1]);
                    this.PopulateCurrentOptionsBasedOnReference(listOfReference, current);
                    this.PopulateIpOptionsBasedOnReference(listOfReference, ip);
                }

                CheckForSingleReference();
            }
        }

        /// <summary>
        /// Validates the pulse options, builds a `SelectedReferenceData` from `chosenReference` and
        /// the panel's controls, and sends it to the presenter. Nothing is sent when no reference
        /// is chosen.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            bool result = true;
            // MCE Compact, APM Standard and APM Low Harmonic all need either the 12-pulse or the
            // 6-pulse option. If neither is checked, a message request is sent and the apply is
            // cancelled.
            if (radioBtnMCECompact.Checked || radioBtnAPMStandard.Checked || rbAPMLowHarmonic.Checked)
            {
                if (!cb12pulse.Checked && !cb6option.Checked)
                {
                    result = false;
                    if (neraTopologyHmiPresenter != null)
                    {
                        neraTopologyHmiPresenter.SendSetInfoRequest(SHOW_MESSAGE, CommonServicesPanel.Properties.Resources.Message_RectifierBrickSelection);
                    }
                }
            }

            if (result && chosenReference != null)
            {
                // Disabled while the data is assembled and sent, so a second click cannot start a
                // parallel apply. It is re-enabled at the end of this block.
                btnApply.Enabled = false;
                SelectedReferenceData selectedData = new SelectedReferenceData();

                string family = this.CheckForSelectionOfFamily();
                selectedData.Family = family;
                selectedData.Reference = chosenReference.Reference;
                if (cmbBoxVersion.SelectedItem != null)
                {
                    selectedData.Version = cmbBoxVersion.SelectedItem.ToString();
                }

                string[] voltage = this.CheckForSelectionOfVoltage();
                // Voltage is stored as "low/high", for example ["380","480"] gives "380/480". It
                // is left unset unless the helper returns exactly two parts.
                if (voltage.Length == 2)
                {
                    selectedData.Voltage = voltage[0] + "/" + voltage[1];
                }

                if (cmbSeries.SelectedItem != null && !string.IsNullOrEmpty(cmbSeries.SelectedItem.ToString()))
                {
                    selectedData.Series = cmbSeries.SelectedItem.ToString();
                }

                // For the Standard family outside the AVL series, power is always stored as a pair
                // in the unit the user chose first. kW gives "kW/hp" and HP gives "hp/kW", with
                // the second value converted by `referenceFilterUtility`.
                if (family.Equals("Standard") && !selectedData.Series.Equals("AVLSeries"))
                {
                    if (rdBtnKW.Checked)
                    {
                        selectedData.Power = chosenReference.Power + "/" + this.referenceFilterUtility.TogglekWtoHp(chosenReference.Power);
                    }
                    else if (rdBtnHP.Checked)
                    {
                        selectedData.Power = chosenReference.HP + "/" + this.referenceFilterUtility.ToggleHPtokW(chosenReference.HP);
                    }
                }
                else
                {
                    // For every other family the kW branch stores only the kW rating, while the HP
                    // branch still stores "hp/kW".
                    if (rdBtnKW.Checked)
                    {
                        if (chosenReference != null)
                        {
                            selectedData.Power = chosenReference.Power;
                        }
                    }
                    else if (rdBtnHP.Checked)
                    {
                        selectedData.Power = chosenReference.HP + "/" + this.referenceFilterUtility.ToggleHPtokW(chosenReference.HP);
                    }
                }

                // Uses the `selectedFamily` field, not the local `family`. SFE1 is set only for
                // AVL series drives in the AVL or AVLLH families: "8" when `chkBxSFE1` is checked,
                // otherwise "0".
                if (selectedFamily.Equals("AVL") || selectedFamily.Equals("AVLLH"))
                {
                    if (selectedData.Series.Equals("AVLSeries"))
                    {
                        selectedData.SFE1 = chkBxSFE1.Checked ? "8" : "0";
                    }
                }

                selectedData.Current = chosenReference.Current;
                selectedData.IP = chosenReference.IP;
                selectedData.NCV = chosenReference.NCV;
                selectedData.VCAL = chosenReference.VCAL;
                selectedData.WCAL = chosenReference.WCAL;
                if (cmbCStandard.SelectedItem != null)
                {
                    selectedData.CountryStnadard = cmbCStandard.SelectedItem.ToString();
                }
                // These brick values are copied from the reference first.
                // `SetBrickParameterValues` in the switch below may then overwrite them with the
                // user's brick choice, so the copies must come before the switch.
                selectedData.PWRC = chosenReference.PWRC;
                selectedData.PWRCV = chosenReference.PWRCV;
                selectedData.BAFC = chosenReference.BAFC;
                selectedData.PWIC = chosenReference.PWIC;
                selectedData.PWVU = chosenReference.PWVU;
                // Defaults to "NOK". Only the APM Standard, APM Low Harmonic and MCE Compact cases
                // can change it, to `WIZARD_BUTTON_OK` when 12-pulse is checked.
                selectedData.VOPT = "NOK";
                // The serial number is sent only when the box is non-empty and `cbSerialno` is
                // ticked. The text handler only enables and ticks `cbSerialno` at 14 characters or
                // more.
                if (!string.IsNullOrEmpty(txtSerialNo.Text) && this.cbSerialno.Checked)
                {
                    selectedData.SerialNo = txtSerialNo.Text;
                }
                // Maps the family string to the `Tag` of the matching family radio button, which
                // becomes the hardware type. An unknown family gives an empty hardware type.
                switch (this.CheckForSelectionOfFamily())
                {
                    case "Standard":
                    case "Size6-8":
                        selectedData.HardwareType = this.radioButtonStd.Tag.ToString();
                        break;
                    case "MultiDrive":
                        selectedData.HardwareType = this.rbMultiDrive.Tag.ToString();
                        break;
                    case "IP21LHD":
                        selectedData.HardwareType = this.radioBtnLHD.Tag.ToString();
                        break;
                    case "APMStandard":
                    // Both spellings of APM Standard are accepted and handled the same way.
                    case "APM Standard":
                        if (cb12pulse.Checked)
                        {
                            selectedData.VOPT = WIZARD_BUTTON_OK;
                        }
                        else
                        {
                            selectedData.VOPT = "NOK";
                        }

                        // Brick values replace the reference's values only when the brick
                        // selection checkbox is ticked. `cbBrickSelection_CheckedChanged` allows
                        // that tick only when the required brick counts are met.
                        if (this.cbBrickSelection != null && this.cbBrickSelection.Checked)
                        {
                            this.SetBrickParameterValues(selectedData);
                        }

                        selectedData.HardwareType = this.radioBtnAPMStandard.Tag.ToString();
                        break;
                    case "APMLowHarmonic":
                        if (cb12pulse.Checked)
                        {
                            selectedData.VOPT = WIZARD_BUTTON_OK;
                        }
                        else
                        {
                            selectedData.VOPT = "NOK";
                        }

                        if (this.cbBrickSelection != null && this.cbBrickSelection.Checked)
                        {
                            this.SetBrickParameterValues(selectedData);
                        }

                        selectedData.HardwareType = this.rbAPMLowHarmonic.Tag.ToString();
                        break;
                    case "MCECompact":
                        if (cb12pulse.Checked)
                        {
                            selectedData.VOPT = WIZARD_BUTTON_OK;
                        }
                        else
                        {
                            selectedData.VOPT = "NOK";
                        }

                        if (this.cbBrickSelection != null && this.cbBrickSelection.Checked)
                        {
                            this.SetBrickParameterValues(selectedData);
                        }

                        selectedData.HardwareType = this.radioBtnMCECompact.Tag.ToString();
                        break;
                    // MCELHD and FSP can take brick values but never change VOPT, which stays
                    // "NOK".
                    case "MCELHD":
                        selectedData.HardwareType = this.radioBtnMCELH.Tag.ToString();
                        if (this.cbBrickSelection != null && this.cbBrickSelection.Checked)
                        {
                            this.SetBrickParameterValues(selectedData);
                        }

                        break;
                    case "AVLLH":
                        selectedData.HardwareType = radioBtnAVLLH.Tag.ToString();
                        break;
                    case "FSP":
                        selectedData.HardwareType = this.radioButtonFSP.Tag.ToString();
                        if (this.cbBrickSelection != null && this.cbBrickSelection.Checked)
                        {
                            this.SetBrickParameterValues(selectedData);
                        }

                        break;
                    default:
                        selectedData.HardwareType = string.Empty;
                        break;
                }

                if (neraTopologyHmiPresenter != null)
                {
                    // The presenter is the only consumer of the assembled data. When it is null,
                    // the apply ends without sending anything.
                    neraTopologyHmiPresenter.SendSetInfoRequest(UPDATE_VALUE_TO_DRIVE, selectedData);
                }

                btnApply.Enabled = true;
            }
        }

        /// <summary>
        /// Turns the selected brick picture boxes into bitmask strings. A selected box whose name
        /// ends in digit n adds 2^(n-1). For example, INV boxes ending in 1 and 3 give 1 + 4 = 5,
        /// stored as "5".
        /// </summary>
        private void SetBrickParameterValues(SelectedReferenceData selectedData)
        {
            double recResult = 0;
            double invResult = 0;
            double pfcPRS = 0;
            double pfcBaf = 0;

            if (selectedData != null)
            {
                // Bricks are read only for the two series whose brick panel
                // `UpdatePanelControlVisibility` makes visible. For any other series the values
                // copied from the reference stay unchanged.
                if (selectedData.Series.Equals("ATV6xxSeries") ||
                    selectedData.Series.Equals("ATV9xxSeries"))
                {
                    foreach (var item in this.brickSelectionPanel.Controls)
                    {
                        if (item is PictureBox)
                        {
                            PictureBox pictureBoxControl = item as PictureBox;
                            if (pictureBoxControl.Image != null)
                            {
                                // Inverter bricks are counted for every family that reaches this
                                // method.
                                if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("INV"))
                                {
                                    string binaryText = pictureBoxControl.Name.Substring(pictureBoxControl.Name.Length - 1, 1);
                                    double result;
                                    double.TryParse(binaryText, out result);
                                    invResult += (Math.Pow(2, (result - 1)) * 1);
                                }

                                // Here `Family` is the value `btnApply_Click` read from
                                // `CheckForSelectionOfFamily`. For MCE Compact and APM Standard,
                                // rectifier bricks go into PWRC, and also into PWRCV when 12-pulse
                                // is checked. For the other families they go into BAFC.
                                if (selectedData.Family.Equals("MCECompact") ||
                                    selectedData.Family.Equals("APMStandard"))
                                {
                                    if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("REC"))
                                    {
                                        string binaryText = pictureBoxControl.Name.Substring(pictureBoxControl.Name.Length - 1, 1);
                                        double result;
                                        double.TryParse(binaryText, out result);
                                        recResult += (Math.Pow(2, (result - 1)) * 1);

                                        if (cb12pulse.Checked)
                                        {
                                            pfcPRS += (Math.Pow(2, (result - 1)) * 1);
                                        }
                                    }
                                }
                                else
                                {
                                    if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("REC"))
                                    {
                                        string binaryText = pictureBoxControl.Name.Substring(pictureBoxControl.Name.Length - 1, 1);
                                        double result;
                                        double.TryParse(binaryText, out result);
                                        pfcBaf += Math.Pow(2, (result - 1)) * 1;
                                    }
                                }
                            }
                        }
                    }

                    // All four fields are overwritten, so a group with no selected box is sent as
                    // "0".
                    selectedData.PWIC = invResult.ToString();
                    selectedData.PWRC = recResult.ToString();
                    selectedData.PWRCV = pfcPRS.ToString();
                    selectedData.BAFC = pfcBaf.ToString();
                }
            }
        }

        /// <summary>
        /// Shows the drive identification result. It can be called from any thread: off the UI
        /// thread it re-queues itself with `BeginInvoke` and returns at once, so the control
        /// updates always run on the UI thread.
        /// </summary>
        internal void UpdateReferenceResult(bool result, string reference)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                    {
                        UpdateReferenceResult(result, reference);
                    });
                return;
            }

            this.lblResultReference.Text = reference;

            // The same picture box shows the Accept image for success and the Reset image for
            // failure, and the message label changes with it.
            if (result)
            {
                pbResultBox.Visible = true;
                pbResultBox.Image = CommonServicesPanel.Properties.Resources.Accept;
                lblUpdateResult.Text = CommonServicesPanel.Properties.Resources.Message_DriveIdentificationSuccesfull;
            }
            else
            {
                pbResultBox.Visible = true;
                pbResultBox.Image = CommonServicesPanel.Properties.Resources.Reset;
                lblUpdateResult.Text = CommonServicesPanel.Properties.Resources.Message_DriveIdentificationUnSuccesfull;
            }
        }

        /// <summary>
        /// Switches the panel layout for a drive series. Only ATV6xx and ATV9xx show the brick
        /// selection panel. An unrecognised series leaves both the layout and the panel's
        /// visibility unchanged.
        /// </summary>
        private void UpdatePanelControlVisibility(string driveSeries)
        {
            switch (driveSeries)
            {
                case "ATV6xxSeries":
                    UpdatePanelForNera();
                    this.brickSelectionPanel.Visible = true;
                    break;

                case "ATV9xxSeries":
                    UpdatePanelForFortis();
                    this.brickSelectionPanel.Visible = true;
                    break;

                case "AFEModSeries":
                    UpdatePanelForAFE();
                    this.brickSelectionPanel.Visible = false;
                    break;

                case "BUOModSeries":
                    UpdatePanelForBUO();
                    this.brickSelectionPanel.Visible = false;
                    break;

                case "BeidouSeries":
                    UpdatePanelForBeidou();
                    this.brickSelectionPanel.Visible = false;
                    break;

                case "AVLSeries":
                    UpdatePanelForAVL();
                    this.brickSelectionPanel.Visible = false;
                    break;

                case "ATV340Series":
                    UpdatePanelForOPAL();
                    this.brickSelectionPanel.Visible = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs when the user commits a series. If the presenter's previous selection has the same
        /// series, that selection is restored. Otherwise create mode starts: selections are cleared
        /// and references are listed for the new series.
        /// </summary>
        private void cmbSeries_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBoxSender = sender as ComboBox;
            // The presenter is called without a null check, and the result is cast directly to
            // `SelectedReferenceData`.
            _lastSelectedData = (SelectedReferenceData)neraTopologyHmiPresenter.SendGetInfoRequest(GET_PREVIOUS_SELECTION);
            if (_lastSelectedData != null && comboBoxSender != null && _lastSelectedData.Series == comboBoxSender.SelectedItem.ToString())
            {
                IsCreateModeActivated = false;
                string selectedSeries = comboBoxSender.SelectedItem.ToString();
                UpdatePanelControlVisibility(selectedSeries);
                PopulateReferenceDependanciesonSeries(_lastSelectedData.Series, _lastSelectedData.Family);
                PopulateAllInformationBasedOnLastSelection(_lastSelectedData);
                // Blocks the UI thread for up to 3000 ms until `referenceUpdateComplete` is
                // signalled. The result of `WaitOne` is ignored, so the handler carries on after a
                // timeout too.
                referenceUpdateComplete.WaitOne(3000);
            }
            else
            {
                if (comboBoxSender != null)
                {
                    IsCreateModeActivated = true;
                    // The reference and every filter selection are cleared before the layout and
                    // lists are rebuilt for the new series, so no stale value carries into the new
                    // filters.
                    this.SetReferenceSelection(string.Empty);

                    this.ClearAllFamilySelections();
                    this.ClearAllVoltageSelections();

                    cmbBoxPower.SelectedItem = null;
                    cmbBoxCurrent.SelectedItem = null;
                    cmbBoxIP.SelectedItem = null;
                    cmbBoxStandard.SelectedItem = null;
                    cmbBoxVersion.Enabled = true;

                    string selectedSeries = comboBoxSender.SelectedItem.ToString();
                    UpdatePanelControlVisibility(selectedSeries);
                    // An empty family is passed because no family is selected yet in create mode.
                    this.PopulateReferenceDependanciesonSeries(comboBoxSender.SelectedItem.ToString(), string.Empty);

                    List<ReferenceInfo> listOfReference = referenceFilterUtility.GetReferenceListBasedOnSeries(comboBoxSender.SelectedItem.ToString());

                    if (listOfReference != null)
                    {
                        this.PopulateReferencesBasedOnFilteredList(listOfReference);
                    }

                    this.UpdateFamilyControlOnSeries(comboBoxSender.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Enables the family panels, labels and radio buttons for a series. ATV6xx enables FSP,
        /// MCE LH, MCE Compact, APM Standard and APM Low Harmonic. ATV9xx enables the same plus
        /// MultiDrive. Nothing is disabled here, and any other series leaves every control as it
        /// is.
        /// </summary>
        private void UpdateFamilyControlOnSeries(string driveSeries)
        {
            switch (driveSeries)
            {
                case "ATV6xxSeries":
                    this.pnlFSP.Enabled = true;
                    lblFSP.Enabled = true;
                    this.lblMCE.Enabled = true;
                    this.lblAPMStandard.Enabled = true;
                    this.lblAPMLowHarmonic.Enabled = true;
                    this.pnlMCELH.Enabled = true;
                    this.lblMCECompact.Enabled = true;
                    this.pnlMCECompact.Enabled = true;
                    this.pnlAPMStandard.Enabled = true;
                    this.pnlAPMLowHarmonic.Enabled = true;

                    this.radioButtonFSP.Enabled = true;
                    this.radioBtnMCELH.Enabled = true;
                    this.radioBtnMCECompact.Enabled = true;
                    this.radioBtnAPMStandard.Enabled = true;
                    this.rbAPMLowHarmonic.Enabled = true;
                    break;

                case "ATV9xxSeries":
                    this.pnlFSP.Enabled = true;
                    lblFSP.Enabled = true;
                    this.lblMCE.Enabled = true;
                    this.lblAPMStandard.Enabled = true;

                    this.pnlMCELH.Enabled = true;
                    this.pnlAPMStandard.Enabled = true;
                    this.lblMCECompact.Enabled = true;
                    this.pnlMCECompact.Enabled = true;

                    this.radioButtonFSP.Enabled = true;
                    this.radioBtnMCELH.Enabled = true;
                    this.radioBtnMCECompact.Enabled = true;
                    this.radioBtnAPMStandard.Enabled = true;
                    this.pnlMultiDrive.Enabled = true;
                    this.lblMultiDrive.Enabled = true;
                    this.rbMultiDrive.Enabled = true;
                    this.lblAPMLowHarmonic.Enabled = true;
                    this.pnlAPMLowHarmonic.Enabled = true;
                    this.rbAPMLowHarmonic.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the full reference as the selected base reference plus a suffix for the country
        /// standard. For example, UL on a non-AVL series gives "&lt;reference&gt;X2", and the same
        /// choice on AVL gives "&lt;reference&gt;2".
        /// </summary>
        private void cmbCStandard_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Placeholder base used when the reference list has no selection, so the label still
            // shows the suffix pattern.
            string refModel = "ATV *** ** ***";
            if (lstBox.SelectedItem != null && !string.IsNullOrEmpty(lstBox.SelectedItem.ToString()))
            {
                refModel = lstBox.SelectedItem.ToString();
            }

            // Assumes a series is selected; a null `SelectedItem` here would throw. An unknown
            // standard leaves `lblpostreference` unchanged in both branches.
            if (cmbSeries.SelectedItem.ToString().Equals("AVLSeries"))
            {
                switch (this.cmbCStandard.SelectedItem.ToString())
                {
                    case "CE (Europe)":
                        this.lblpostreference.Text = refModel + "1";
                        break;

                    case "UL (North America)":
                        this.lblpostreference.Text = refModel + "2";
                        break;

                    case "CCC (China)":
                        this.lblpostreference.Text = refModel + "3";
                        break;

                    case "India":
                        this.lblpostreference.Text = refModel + "4";
                        break;

                    case "Brasilia":
                        this.lblpostreference.Text = refModel + "5";
                        break;

                    default:
                        break;
                }
            }
            else
            {
                switch (this.cmbCStandard.SelectedItem.ToString())
                {
                    case "CE (Europe)":
                        this.lblpostreference.Text = refModel + "X1";
                        break;

                    case "UL (North America)":
                        this.lblpostreference.Text = refModel + "X2";
                        break;

                    case "CCC (China)":
                        this.lblpostreference.Text = refModel + "X3";
                        break;

                    case "India":
                        this.lblpostreference.Text = refModel + "X4";
                        break;

                    case "Brasilia":
                        this.lblpostreference.Text = refModel + "X5";
                        break;

                    default:
                        break;
                }
            }
        }

        private void cb12pulse_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared click handler for the 12-pulse and 6-pulse checkboxes. The box tagged "12P" sets
        /// the other box to the opposite state, so the two stay mutually exclusive. The brick
        /// display is then refreshed from the chosen reference.
        /// </summary>
        private void cb12pulse_Click(object sender, EventArgs e)
        {
            CheckBox pulseSelectionControl = sender as CheckBox;

            if (pulseSelectionControl != null)
            {
                // Relies on every box using this handler having a non-null `Tag`.
                if (pulseSelectionControl.Tag.Equals("12P"))
                {
                    this.cb6option.Checked = !pulseSelectionControl.Checked;
                }
                else
                {
                    this.cb12pulse.Checked = !pulseSelectionControl.Checked;
                }
            }

            if (lstBox.SelectedItem != null && chosenReference != null && this.cmbSeries.SelectedItem != null)
            {
                if (this.cmbSeries.SelectedItem.Equals("ATV6xxSeries") ||
                    this.cmbSeries.SelectedItem.Equals("ATV9xxSeries"))
                {
                    // Standard and MultiDrive references are skipped, so the brick display is only
                    // rebuilt for families that use bricks.
                    if (!chosenReference.Family.Equals("Standard") && !chosenReference.Family.Equals("MultiDrive"))
                    {
                        this.UpdateBrickSelection(chosenReference.PWIC, chosenReference.PWRC, chosenReference.PWRCV, chosenReference.BAFC, chosenReference.Family);
                    }
                }
            }
        }

        /// <summary>
        /// Opens help on the expert-level or the standard-level topic, chosen by `isExpertLevel`.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (isExpertLevel)
            {
                ShowHelp("HHID=SERVICE:EXPERT::IDH_IDENTI_CHANGE");
            }
            else
            {
                ShowHelp("HHID=SERVICE:STANDARD::IDH_IDENTI_CHANGE");
            }
        }

        /// <summary>
        /// Keeps the serial number to 0–20 letters and digits. When the text fails the pattern, the
        /// last character is dropped. Setting `Text` raises `TextChanged` again, so a pasted "AB-C"
        /// loses characters one at a time until "AB" matches.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            string value = txtSerialNo.Text;
            Regex regex = new Regex("^[a-zA-Z0-9]{0,20}$");
            if (!regex.Match(value).Success)
            {
                txtSerialNo.Text = txtSerialNo.Text.Remove(txtSerialNo.Text.Length - 1);
            }

            // A serial of 14 characters or more is enabled and ticked automatically. A shorter one
            // is unticked and disabled, which keeps it out of the apply data.
            if (txtSerialNo.Text.Length >= 14)
            {
                cbSerialno.Enabled = true;
                cbSerialno.Checked = true;
            }
            else
            {
                cbSerialno.Checked = false;
                cbSerialno.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the first card's serial into the text box unless it is empty or the 20-X
        /// placeholder. Setting the text runs the validation handler before the box is ticked.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(lblCard1.Text) && !lblCard1.Text.Equals("XXXXXXXXXXXXXXXXXXXX"))
            {
                txtSerialNo.Text = lblCard1.Text;
                cbSerialno.Checked = true;
            }
        }

        /// <summary>
        /// Does the same as the first card button, using the second card's label.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(lblCard2.Text) && !lblCard2.Text.Equals("XXXXXXXXXXXXXXXXXXXX"))
            {
                txtSerialNo.Text = lblCard2.Text;
                cbSerialno.Checked = true;
            }
        }

        /// <summary>
        /// Clears the serial box and unticks and disables the checkbox. `TextChanged` also does
        /// this for text under 14 characters; it is set again here explicitly.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.txtSerialNo.Clear();
            this.cbSerialno.Checked = false;
            this.cbSerialno.Enabled = false;
        }

        /// <summary>
        /// Toggles the serial number section. Collapsing keeps the original width and shrinks the
        /// height to `customPanel2`'s height, and expanding restores the stored height. The flag
        /// flips after the resize, so it always describes the state just applied.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (isSerialNoMinimized)
            {
                customPanel1.Height = SerialNumberOriginalSize.Height;
                this.pictureBox1.Image = CommonServicesPanel.Properties.Resources.Up_Arrow;
            }
            else
            {
                customPanel1.Size = new System.Drawing.Size(SerialNumberOriginalSize.Width, customPanel2.Height);
                this.pictureBox1.Image = CommonServicesPanel.Properties.Resources.Down_Arrow;
            }

            isSerialNoMinimized = !isSerialNoMinimized;
        }

        /// <summary>
        /// Toggles the brick section in the same way, using `PortOriginalSize` for the expanded
        /// size and `customPanel3`'s height for the collapsed size.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (isApplyMinimized)
            {
                brickSelectionPanel.Height = PortOriginalSize.Height;
                this.pictureBox2.Image = CommonServicesPanel.Properties.Resources.Up_Arrow;
            }
            else
            {
                brickSelectionPanel.Size = new System.Drawing.Size(PortOriginalSize.Width, customPanel3.Height);
                this.pictureBox2.Image = CommonServicesPanel.Properties.Resources.Down_Arrow;
            }

            isApplyMinimized = !isApplyMinimized;
        }

        /// <summary>
        /// Shared click handler for the brick picture boxes. A box showing an image is selected,
        /// and a click toggles it. Nothing happens unless a reference is selected in the list.
        /// </summary>
        private void picInv2_Click(object sender, EventArgs e)
        {
            if (sender is PictureBox)
            {
                if (lstBox.SelectedItem != null)
                {
                    this.lblbrickError.Visible = false;
                    PictureBox pic = sender as PictureBox;
                    if (pic.Image != null)
                    {
                        pic.Image = null;
                        // When `picRect1` is disabled, rectifier bricks are linked to inverter
                        // bricks. Clearing inverter n also clears the REC box named "picRect" plus
                        // n.
                        if (pic.Tag != null && pic.Tag.Equals("INV") && !picRect1.Enabled)
                        {
                            string binaryText = pic.Name.Substring(pic.Name.Length - 1, 1);
                            foreach (var inItem in this.brickSelectionPanel.Controls)
                            {
                                if (inItem is PictureBox)
                                {
                                    PictureBox pictureBoxControl = inItem as PictureBox;
                                    string pictureBoxName = "picRect" + binaryText;
                                    if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("REC"))
                                    {
                                        if (pictureBoxControl.Name.Equals(pictureBoxName))
                                        {
                                            pictureBoxControl.Image = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The limit is the rectifier count unless the clicked box is tagged INV.
                        // The box must have a non-null `Tag`, or this comparison throws.
                        ushort limit = 0;
                        limit = noOfRecBricks;
                        if (pic.Tag.Equals("INV"))
                        {
                            limit = noOfInvBricks;
                        }

                        ushort imageCount = 0;
                        foreach (var item in this.brickSelectionPanel.Controls)
                        {
                            if (item is PictureBox)
                            {
                                PictureBox pictureBoxControl = item as PictureBox;
                                if (pictureBoxControl.Image != null)
                                {
                                    if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals(pic.Tag))
                                    {
                                        imageCount++;
                                    }
                                }
                            }
                        }

                        // A box is selected only while fewer boxes with its tag are selected than
                        // the limit. For example, with `noOfInvBricks` at 2 and two INV boxes
                        // already selected, a third click does nothing. A REC box selected through
                        // the link is not checked against the REC limit.
                        if (imageCount < limit)
                        {
                            pic.Image = CommonServicesPanel.Properties.Resources.Accept;
                            if (pic.Tag != null && pic.Tag.Equals("INV") && !picRect1.Enabled)
                            {
                                string binaryText = pic.Name.Substring(pic.Name.Length - 1, 1);
                                foreach (var inItem in this.brickSelectionPanel.Controls)
                                {
                                    if (inItem is PictureBox)
                                    {
                                        PictureBox pictureBoxControl = inItem as PictureBox;
                                        string pictureBoxName = "picRect" + binaryText;
                                        if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("REC"))
                                        {
                                            if (pictureBoxControl.Name.Equals(pictureBoxName))
                                            {
                                                pictureBoxControl.Image = CommonServicesPanel.Properties.Resources.Accept;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allows the brick selection box to be ticked only when the selected REC and INV boxes
        /// exactly match `noOfRecBricks` and `noOfInvBricks`. For example, 2 of 3 required
        /// inverters is rejected.
        /// </summary>
        private void cbBrickSelection_CheckedChanged(object sender, EventArgs e)
        {
            ushort recImageCount = 0;
            ushort invImageCount = 0;
            if (this.cbBrickSelection.Checked)
            {
                foreach (var item in this.brickSelectionPanel.Controls)
                {
                    if (item is PictureBox)
                    {
                        PictureBox pictureBoxControl = item as PictureBox;
                        if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("REC") && pictureBoxControl.Image != null)
                        {
                            recImageCount++;
                        }
                        else if (pictureBoxControl.Tag != null && pictureBoxControl.Tag.Equals("INV") && pictureBoxControl.Image != null)
                        {
                            invImageCount++;
                        }
                    }
                }

                if (recImageCount != noOfRecBricks || invImageCount != noOfInvBricks)
                {
                    this.lblbrickError.Visible = true;
                    // Unticking raises `CheckedChanged` again. That second call sees the box
                    // unticked and returns without counting.
                    cbBrickSelection.Checked = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer `components` container only when called from `Dispose()`, then
        /// lets the base class release the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Part of the topology panel that lets the user pick a drive family, supply voltage, power unit
 * and option boards, and that mirrors a chosen reference back into those controls.
 * BackPopulateFamilyAndVoltage checks the reference's family radio button and labels and selects
 * the voltage buttons, handing APM families to SetVoltageForAPM; ManageHpRadioButton then decides
 * which power units, HP or kW, can be shown. Clicking a family clears earlier filters, rebuilds
 * the voltage options, reads the current power, voltage, current and IP selections, stores the tag
 * in selectedFamily, filters by the family key and refreshes all three option-board combos. Reset
 * clears the selections and, outside create mode, filters references again by family and firmware,
 * keeping the last firmware; in create mode it filters by family alone. Each option-board list is
 * rebuilt in place from its master list, trimmed by the firmware text and by the opposite board's
 * current choice.
 */
namespace MiviRia.TopologyPanel
{
    using GUILibrary.Controls.WindowsForms.CollapsablePanel;
    using ScopePanel.CommonControls;
    using HMIDeviceLibrary.TopologyPanel;
    using KernelInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using UIMessagesLibrary;

    /// <summary>
    /// Class to handle the tri-mode fortis topology UI.
    /// </summary>
    /// <seealso cref="HMIDeviceLibrary.TopologyPanel.TopologyHMIPanel" />
    public partial class FortisTopology : TopologyHMIPanel
    {
        /// <summary>
        /// Backs the populate family and voltage.
        /// </summary>
        /// <param name="selectedReference">The selected reference.</param>
        private void BackPopulateFamilyAndVoltage(ReferenceInfo selectedReference)
        {
            // The IP label and combo are shown by default; the two APM cases hide them again
            // before returning.
            lblIP.Visible = cmbBoxIP.Visible = true;
            // The family string must match a case exactly; a family with no case leaves the family
            // radio buttons as they are but still reaches the voltage switch below.
            switch (selectedReference.Family)
            {
                case "Standard":
                    radioButtonStd.Checked = true;
                    // The chosen family's button is checked first, then the other six family
                    // buttons go to SelectUnselectFamilies with false; each case lists every
                    // family button except its own.
                    List<RadioButton> otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonFSP, radioBtnMCECompact, radioBtnMCELH, rbMultiDrive, rbAPMStandard, rbAPMRegen };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    break;

                case "FSP":
                    radioButtonFSP.Checked = true;
                    otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonStd, radioBtnMCECompact, radioBtnMCELH, rbMultiDrive, rbAPMStandard, rbAPMRegen };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    break;

                case "MCECompact":
                    radioBtnMCECompact.Checked = true;
                    otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonStd, radioButtonFSP, radioBtnMCELH, rbMultiDrive, rbAPMStandard, rbAPMRegen };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    break;

                case "MCELHD":
                    radioBtnMCELH.Checked = true;
                    otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonStd, radioButtonFSP, radioBtnMCECompact, rbMultiDrive, rbAPMStandard, rbAPMRegen };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    break;

                case "MultiDrive":
                    rbMultiDrive.Checked = true;
                    otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonStd, radioButtonFSP, radioBtnMCELH, radioBtnMCECompact, rbAPMStandard, rbAPMRegen };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    break;

                case "APMStandard":
                    // APM references hide IP and use their own six-button voltage layout, so this
                    // case returns here and never reaches the general voltage switch.
                    lblIP.Visible = cmbBoxIP.Visible = false;
                    rbAPMStandard.Checked = true;
                    otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonStd, radioButtonFSP, radioBtnMCECompact, radioBtnMCELH, rbMultiDrive, rbAPMRegen };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    SetVoltageForAPM(selectedReference.ThreePhase);
                    return;

                case "APMLowHarmonic":
                    lblIP.Visible = cmbBoxIP.Visible = false;
                    rbAPMRegen.Checked = true;
                    otherFamilyRadioButtonList = new List<RadioButton>() { radioButtonStd, radioButtonFSP, radioBtnMCECompact, radioBtnMCELH, rbMultiDrive, rbAPMStandard };
                    SelectUnselectFamilies(otherFamilyRadioButtonList, false);
                    SetVoltageForAPM(selectedReference.ThreePhase);
                    return;
            }

            // The same option buttons carry either voltage ranges or single voltages, so each case
            // relabels them as well as checking one. Example: "380...480V" checks O2, labels O1
            // and O2 "200...240V" and "380...480V" and hides O3. A voltage with no case leaves the
            // buttons unchanged.
            switch (selectedReference.ThreePhase)
            {
                case "200...240V":
                    radioBtn3phaseO1.Checked = true;
                    radioBtn3phaseO1.Text = "200...240V";
                    radioBtn3phaseO2.Text = "380...480V";
                    radioBtn3phaseO3.Visible = false;
                    break;

                // This case only relabels and shows O2; the text and visibility of O1 and O3 stay
                // as earlier calls left them.
                case "380...440V":
                    radioBtn3phaseO2.Checked = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO2.Text = "380...440V";
                    break;

                case "380...480V":
                    radioBtn3phaseO2.Checked = true;
                    radioBtn3phaseO1.Text = "200...240V";
                    radioBtn3phaseO2.Text = "380...480V";
                    radioBtn3phaseO3.Visible = false;
                    break;

                // "400V", "440V" and "480V" share one labelling (O1 to O3 read 400V, 440V, 480V)
                // and differ only in which button is checked and made visible.
                case "400V":
                    radioBtn3phaseO1.Checked = true;
                    radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "440V";
                    radioBtn3phaseO3.Text = "480V";
                    break;

                case "480V":
                    radioBtn3phaseO3.Checked = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "440V";
                    radioBtn3phaseO3.Text = "480V";
                    break;

                case "440V":
                    radioBtn3phaseO2.Checked = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "440V";
                    radioBtn3phaseO3.Text = "480V";
                    break;

                // For "600V" and "500...690V" the text of O4 or O5 is not touched; only the
                // Standard family gets its O1 and O2 range labels rewritten.
                case "600V":
                    if (selectedReference.Family.Equals("Standard"))
                    {
                        radioBtn3phaseO1.Text = "200...240V";
                        radioBtn3phaseO2.Text = "380...480V";
                    }
                    radioBtn3phaseO4.Checked = true;
                    break;

                case "500...690V":
                    if (selectedReference.Family.Equals("Standard"))
                    {
                        radioBtn3phaseO1.Text = "200...240V";
                        radioBtn3phaseO2.Text = "380...480V";
                    }
                    radioBtn3phaseO5.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Set voltage APM Family.
        /// </summary>
        /// <param name="ThreePhase"></param>
        private void SetVoltageForAPM(string ThreePhase)
        {
            // All six labels are rewritten on every call, so the APM layout is the same whatever
            // the general voltage switch left before: O1 to O6 read 400, 440, 480, 500, 600 and
            // 690V.
            radioBtn3phaseO1.Text = "400V";
            radioBtn3phaseO2.Text = "440V";
            radioBtn3phaseO3.Text = "480V";
            radioBtn3phaseO4.Text = "500V";
            radioBtn3phaseO5.Text = "600V";
            radioBtn3phaseO6.Text = "690V";
            // Each case checks its button only when it is not already checked. Example: "500V"
            // checks O4. An empty or unknown value checks nothing and keeps the earlier selection.
            switch (ThreePhase)
            {
                case "400V":
                    if (!radioBtn3phaseO1.Checked)
                        radioBtn3phaseO1.Checked = true;
                    break;

                case "440V":
                    if (!radioBtn3phaseO2.Checked)
                        radioBtn3phaseO2.Checked = true;
                    break;

                case "480V":
                    if (!radioBtn3phaseO3.Checked)
                        radioBtn3phaseO3.Checked = true;
                    break;

                case "500V":
                    if (!radioBtn3phaseO4.Checked)
                        radioBtn3phaseO4.Checked = true;
                    break;

                case "600V":
                    if (!radioBtn3phaseO5.Checked)
                        radioBtn3phaseO5.Checked = true;
                    break;

                case "690V":
                    if (!radioBtn3phaseO6.Checked)
                        radioBtn3phaseO6.Checked = true;
                    break;

            }
        }

        /// <summary>
        /// Manages the HP radio button.
        /// </summary>
        /// <param name="selectedReference">The selected reference.</param>
        private void ManageHpRadioButton(ReferenceInfo selectedReference)
        {
            // Families not listed here leave the HP button in whatever state it already had.
            switch (selectedReference.Family)
            {
                case "Standard":
                case "IP21LHD":
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    break;

                case "MCECompact":
                case "MCELHD":
                case "MultiDrive":
                    rdBtnHP.Enabled = false;
                    rdBtnHP.Visible = false;
                    break;

                case "FSP":
                    rdBtnHP.Enabled = true;
                    rdBtnHP.Visible = true;
                    break;

                // For APM the unit buttons follow the ratings the reference carries: without HP,
                // the HP button is hidden and kW is forced when a kW rating exists; without kW,
                // the kW button is hidden and HP is forced when HP exists. With both ratings both
                // stay; with neither both are hidden and no unit is forced.
                case "APMStandard":
                case "APMLowHarmonic":
                    if (!string.IsNullOrEmpty(selectedReference.HP))
                    {
                        rdBtnHP.Enabled = true;
                        rdBtnHP.Visible = true;
                    }

                    else
                    {
                        rdBtnHP.Enabled = false;
                        rdBtnHP.Visible = false;
                        if (!string.IsNullOrEmpty(selectedReference.Power))
                        {
                            rdBtnKW.Checked = true;
                            // After the checked unit changes, the display is toggled through
                            // ToggleDisplayKWtoHP with null arguments, and the power combo then
                            // takes its value from chosenReference.
                            ToggleDisplayKWtoHP(null, null);// toggle the HP or KW display on param panel.
                            cmbBoxPower.SelectedItem = chosenReference.Power;
                        }
                    }

                    if (!string.IsNullOrEmpty(selectedReference.Power))
                    {
                        rdBtnKW.Enabled = true;
                        rdBtnKW.Visible = true;
                    }
                    else
                    {
                        rdBtnKW.Enabled = false;
                        rdBtnKW.Visible = false;
                        if (!string.IsNullOrEmpty(selectedReference.HP))
                        {
                            rdBtnHP.Checked = true;
                            ToggleDisplayKWtoHP(null, null);// toggle the HP or KW display on param panel.
                            cmbBoxPower.SelectedItem = chosenReference.HP;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Split the voltage phase string to vphase string array.
        /// </summary>
        /// <param name="voltagePhaseValue">The voltage phase value.</param>
        /// <returns>eg: ["3","380...440V"]</returns>
        private string[] SplitVoltageAndPhase(string voltagePhaseValue)
        {
            // Defaults to two empty strings so callers can always read [0] and [1] on null or
            // empty input. Split with a count of 2 keeps any further '/' in the second part, e.g.
            // "3/380...440V" gives ["3","380...440V"]; text with no '/' gives a one-element array.
            string[] vPhase = new string[] { string.Empty, string.Empty };
            if (!string.IsNullOrEmpty(voltagePhaseValue))
            {
                vPhase = voltagePhaseValue.Split(new char[] { '/' }, 2);
            }
            return vPhase;
        }

        #region EVENT HANDLERS
        /// <summary>
        /// Action Method triggered on mouse hover over a control within a family.
        /// </summary>
        /// <param name="sender">Object initiating the event. Tag value of the control triggering this event is extracted for comparison of families</param>
        /// <param name="e">Event arguments</param>
        private void ActionOnMouseHoverOverFamily(object sender, EventArgs e)
        {
            // The tag is read only from a Label, Button or Panel sender; any other sender leaves
            // it empty, no case matches and nothing changes. ToString is called on the Tag, so
            // these controls need a non-null Tag.
            string controlTag = string.Empty;

            if (sender is Label)
            {
                controlTag = (sender as Label).Tag.ToString();
            }
            else if (sender is Button)
            {
                controlTag = (sender as Button).Tag.ToString();
            }
            else if (sender is System.Windows.Forms.Panel)
            {
                controlTag = (sender as System.Windows.Forms.Panel).Tag.ToString();
            }

            // Several tags share one panel, e.g. "IP21" highlights the Standard panel. Hover sets
            // a vertical Gainsboro-to-WhiteSmoke gradient with no border, and Invalidate repaints
            // the panel with the new colours.
            switch (controlTag)
            {
                case "Standard":
                case "IP21":
                    {
                        pnlStdFly.BackColor = System.Drawing.Color.Gainsboro;
                        pnlStdFly.BackColor2 = System.Drawing.Color.WhiteSmoke;
                        pnlStdFly.GradientMode = LinearGradientMode.Vertical;
                        pnlStdFly.BorderStyle = BorderStyle.None;
                        pnlStdFly.Invalidate();
                    }
                    break;

                case "MCE Compact":
                case "High Performance":
                    {
                        pnlMCECompact.BackColor = System.Drawing.Color.Gainsboro;
                        pnlMCECompact.BackColor2 = System.Drawing.Color.WhiteSmoke;
                        pnlMCECompact.GradientMode = LinearGradientMode.Vertical;
                        pnlMCECompact.BorderStyle = BorderStyle.None;
                        pnlMCECompact.Invalidate();
                    }
                    break;

                case "MCE LH":
                case "Regenerative":
                    {
                        pnlMCELH.BackColor = System.Drawing.Color.Gainsboro;
                        pnlMCELH.BackColor2 = System.Drawing.Color.WhiteSmoke;
                        pnlMCELH.GradientMode = LinearGradientMode.Vertical;
                        pnlMCELH.BorderStyle = BorderStyle.None;
                        pnlMCELH.Invalidate();
                    }
                    break;
                case "FSP":
                    {
                        pnlFSP.BackColor = System.Drawing.Color.Gainsboro;
                        pnlFSP.BackColor2 = System.Drawing.Color.WhiteSmoke;
                        pnlFSP.GradientMode = LinearGradientMode.Vertical;
                        pnlFSP.BorderStyle = BorderStyle.None;
                        pnlFSP.Invalidate();
                    }
                    break;
                case "MultiDrive":
                    {
                        pnlMultiDrive.BackColor = System.Drawing.Color.Gainsboro;
                        pnlMultiDrive.BackColor2 = System.Drawing.Color.WhiteSmoke;
                        pnlMultiDrive.GradientMode = LinearGradientMode.Vertical;
                        pnlMultiDrive.BorderStyle = BorderStyle.None;
                        pnlMultiDrive.Invalidate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Action Method triggered on mouse leave over a control from a family.
        /// </summary>
        /// <param name="sender">Object initiating the event. Tag value of the panel containing the current control and control adjacent to the leave control are extracted for leave event handling</param>
        /// <param name="e">Event arguments of mouse event</param>
        private void ActionOnMouseLeaveFromFamily(object sender, EventArgs e)
        {
            // Same sender handling as the hover handler, so leave and hover resolve the same tag
            // for a control.
            string controlTag = string.Empty;

            if (sender is Label)
            {
                controlTag = (sender as Label).Tag.ToString();
            }
            else if (sender is Button)
            {
                controlTag = (sender as Button).Tag.ToString();
            }
            else if (sender is System.Windows.Forms.Panel)
            {
                controlTag = (sender as System.Windows.Forms.Panel).Tag.ToString();
            }

            // Both gradient colours go back to the system window colour; gradient mode and border
            // keep whatever hover set.
            switch (controlTag)
            {
                case "Standard":
                case "IP21":
                    {
                        pnlStdFly.BackColor = pnlStdFly.BackColor2 = SystemColors.Window;
                        pnlStdFly.Invalidate();
                    }
                    break;

                case "MCE Compact":
                case "High Performance":
                    {
                        pnlMCECompact.BackColor = pnlMCECompact.BackColor2 = SystemColors.Window;
                        pnlMCECompact.Invalidate();
                    }
                    break;
                case "FSP":
                    {
                        pnlFSP.BackColor = pnlFSP.BackColor2 = SystemColors.Window;
                        pnlFSP.Invalidate();
                    }
                    break;
                case "MCE LH":
                case "Regenerative":
                    {
                        pnlMCELH.BackColor = pnlMCELH.BackColor2 = SystemColors.Window;
                        pnlMCELH.Invalidate();
                    }
                    break;
                case "MultiDrive":
                    {
                        pnlMultiDrive.BackColor = pnlMultiDrive.BackColor2 = SystemColors.Window;
                        pnlMultiDrive.Invalidate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Action method triggered on mouse click over a control of family.
        /// </summary>
        /// <param name="sender">Object initiating the event. Tag value of the control triggering this event is extracted for comparison of families</param>
        /// <param name="e">EventArgs for the event</param>
        private void ActionOnMouseClickOverFamily(object sender, EventArgs e)
        {
            string controlTag = string.Empty;

            string[] powerKW = { string.Empty, string.Empty };
            string[] voltageAC = { string.Empty, string.Empty };
            string ipValue = string.Empty;
            string currentValue = string.Empty;

            // Family borders are cleared before the tag is read, for every sender, including one
            // with no matching case.
            ClearBorderFromAllFamilies();

            // Unlike the hover and leave handlers, RadioButton senders are accepted too, so the
            // family radio buttons can share this handler.
            if (sender is Label)
            {
                controlTag = (sender as Label).Tag.ToString();
            }
            else if (sender is RadioButton)
            {
                controlTag = (sender as RadioButton).Tag.ToString();
            }
            else if (sender is Button)
            {
                controlTag = (sender as Button).Tag.ToString();
            }
            else if (sender is System.Windows.Forms.Panel)
            {
                controlTag = (sender as System.Windows.Forms.Panel).Tag.ToString();
            }
            // Filters are cleared only when a family was already chosen; selectedFamily still
            // holds the previous tag here and is overwritten just below.
            if (!string.IsNullOrEmpty(selectedFamily))
            {
                ClearAllFilters();
            }
            // Order matters: the version is cleared and the voltage options are rebuilt for the
            // new family before power, voltage, current and IP are read, so those reads see the
            // rebuilt state. Power and voltage each come back as a pair and are passed as two
            // arguments to SetFilterForFamily.
            cmbBoxVersion.SelectedItem = null;
            PopulateVoltageOptionsBasedOnFamily(controlTag);
            powerKW = CheckForSelectionOfPower();
            voltageAC = CheckForSelectionOfVoltage();
            currentValue = CheckForSelectionOfCurrent();
            ipValue = CheckForSelectionOfIp();
            // selectedFamily keeps the raw tag, e.g. "MCE Compact", not the key given to
            // SetFilterForFamily, e.g. "MCECompact".
            selectedFamily = controlTag;
            // IP controls are shown by default; the two APM cases hide them again.
            lblIP.Visible = cmbBoxIP.Visible = true;
            // Each case maps one or more tags to a family key, filters, then sets the family and
            // unit buttons. MCE and MultiDrive hide HP and force kW; FSP forces kW but keeps HP
            // available; Standard and APM keep the current unit choice.
            switch (controlTag)
            {
                case "IP21":
                case "Standard":
                    {
                        SetFilterForFamily("Standard", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, ipValue);

                        radioButtonStd.Checked = true;
                        rbAPMRegen.Checked = false;
                        radioButtonFSP.Checked = false;
                        rbAPMStandard.Checked = false;
                        radioBtnMCECompact.Checked = false;
                        radioBtnMCELH.Checked = false;
                        rbMultiDrive.Checked = false;
                        rdBtnHP.Enabled = true;
                        rdBtnHP.Visible = true;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        pnlStdFly.Invalidate();
                    }
                    break;
                case "IP21 LHD":
                    {
                        SetFilterForFamily("IP21", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, ipValue);
                        radioButtonStd.Checked = false;
                        rbAPMRegen.Checked = false;
                        rbAPMStandard.Checked = false;
                        radioButtonFSP.Checked = false;
                        rbMultiDrive.Checked = false;
                        pnlMCECompact.Invalidate();
                    }
                    break;
                case "FSP":
                    {
                        SetFilterForFamily("FSP", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, ipValue);
                        radioButtonFSP.Checked = true;
                        rbAPMRegen.Checked = false;
                        radioButtonStd.Checked = false;
                        rbAPMStandard.Checked = false;
                        radioBtnMCECompact.Checked = false;
                        radioBtnMCELH.Checked = false;
                        rbMultiDrive.Checked = false;
                        rdBtnHP.Enabled = true;
                        rdBtnHP.Visible = true;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        rdBtnKW.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                        pnlFSP.Invalidate();
                    }
                    break;
                case "MCE Compact":
                case "High Performance":
                    {
                        SetFilterForFamily("MCECompact", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, ipValue);
                        radioButtonStd.Checked = false;
                        rbAPMRegen.Checked = false;
                        radioBtnMCELH.Checked = false;
                        rbAPMStandard.Checked = false;
                        radioButtonFSP.Checked = false;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        radioBtnMCECompact.Checked = true;
                        rbMultiDrive.Checked = false;

                        rdBtnHP.Enabled = false;
                        rdBtnHP.Visible = false;
                        rdBtnKW.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                        pnlMCECompact.Invalidate();
                    }
                    break;
                case "MCE LH":
                case "Regenerative":
                    {
                        SetFilterForFamily("MCELHD", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, ipValue);
                        radioButtonStd.Checked = false;
                        rbAPMRegen.Checked = false;
                        radioBtnMCELH.Checked = true;
                        rbAPMStandard.Checked = false;
                        radioButtonFSP.Checked = false;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        radioBtnMCECompact.Checked = false;
                        rbMultiDrive.Checked = false;

                        rdBtnHP.Enabled = false;
                        rdBtnHP.Visible = false;
                        rdBtnKW.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                        pnlMCELH.Invalidate();

                    }
                    break;
                case "MultiDrive":
                    {
                        SetFilterForFamily("MultiDrive", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, ipValue);
                        radioButtonStd.Checked = false;
                        rbAPMRegen.Checked = false;
                        radioBtnMCELH.Checked = false;
                        rbAPMStandard.Checked = false;
                        radioButtonFSP.Checked = false;
                        radioBtnMCECompact.Checked = false;
                        rbMultiDrive.Checked = true;
                        rdBtnHP.Enabled = false;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        rdBtnHP.Visible = false;
                        rdBtnKW.Checked = true;
                        ToggleDisplayKWtoHP(null, null);
                        pnlMultiDrive.Invalidate();
                    }
                    break;
                case "APM Standard":
                case "Standard APM Single Drive":
                    {
                        // APM families pass an empty IP value to the filter, in line with the IP
                        // controls being hidden for them.
                        SetFilterForFamily("APMStandard", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, string.Empty);
                        rbAPMStandard.Checked = true;
                        rbAPMRegen.Checked = false;
                        radioButtonStd.Checked = false;
                        radioBtnMCELH.Checked = false;
                        radioButtonFSP.Checked = false;
                        radioBtnMCECompact.Checked = false;
                        rbMultiDrive.Checked = false;
                        rdBtnHP.Enabled = true;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        rdBtnHP.Visible = true;
                        ToggleDisplayKWtoHP(null, null);
                        lblIP.Visible = cmbBoxIP.Visible = false;
                        pnlAPMStandard.Invalidate();

                    }
                    break;
                case "APM Low Harmonic":
                case "APM Low Harmonic/Regen":
                    {
                        SetFilterForFamily("APMLowHarmonic", voltageAC[0], voltageAC[1], powerKW[0], powerKW[1], currentValue, string.Empty);
                        rbAPMRegen.Checked = true;
                        rbAPMStandard.Checked = false;
                        radioButtonStd.Checked = false;
                        radioBtnMCELH.Checked = false;
                        radioButtonFSP.Checked = false;
                        radioBtnMCECompact.Checked = false;
                        rbMultiDrive.Checked = false;
                        rdBtnHP.Enabled = true;

                        rdBtnKW.Visible = true;
                        rdBtnKW.Enabled = true;
                        rdBtnHP.Visible = true;
                        ToggleDisplayKWtoHP(null, null);
                        lblIP.Visible = cmbBoxIP.Visible = false;
                        pnlAPMLowHarmonic.Invalidate();
                    }
                    break;
            }

            // Once the family has changed, all three option-board combos are refilled from their
            // master lists.
            ChangeComboItems(COMBO_OPTION_BOARD1, optionBoard1List);
            ChangeComboItems(COMBO_OPTION_BOARD2, optionBoard2List);
            ChangeComboItems(COMBO_OPTION_BOARD3, optionBoard3List);
        }

        /// <summary>
        /// Action method triggered on mouse click over any control within any family.
        /// </summary>
        /// <param name="sender">Object initiating the event.</param>
        /// <param name="e">Mouse event argument</param>
        private void ActionOnMouseClickOverFamily(object sender, MouseEventArgs e)
        {
            // The cast to EventArgs makes overload resolution pick the EventArgs handler instead
            // of this method calling itself.
            ActionOnMouseClickOverFamily(sender, (EventArgs)e);
        }

        /// <summary>
        /// Check for selection of firmware.
        /// </summary>
        /// <returns></returns>
        private string CheckForSelectionOfFirmware()
        {
            // An unselected version gives an empty string, which callers treat as no firmware.
            string selectedFirmware = string.Empty;

            if (cmbBoxVersion.SelectedItem != null)
            {
                selectedFirmware = cmbBoxVersion.SelectedItem.ToString();
            }

            return selectedFirmware;
        }

        /// <summary>
        /// Reset action handled for composite presentation when user clicks Reset button.
        /// If run in create topology mode - reset all data fields to defaults.
        /// In edit topology mode - reset all data fields to to defaults except firmware.
        /// </summary>
        /// <param name="sender">Object initiating the event.</param>
        /// <param name="e">EventArgs for the event</param>
        private void ClickOnResetButton(object sender, EventArgs e)
        {
            // Reference labels fall back to asterisk placeholders and voltage, power, current, IP
            // and unit are reset to defaults with kW checked; the family is not cleared here and
            // is read afterwards with the other selections.
            SetReferenceSelection(string.Empty);
            lblReferencePowerSelection.Text = "***";
            lblReferenceVoltageSelection.Text = "**";
            ClearAllVoltageSelections();
            cmbBoxPower.SelectedItem = null;
            cmbBoxCurrent.SelectedItem = null;
            cmbBoxIP.SelectedItem = null;
            rdBtnKW.Checked = true;
            rdBtnKW.Visible = true;
            rdBtnKW.Enabled = true;
            ToggleDisplayKWtoHP(null, null);

            string controlFamily = CheckForSelectionOfFamily();
            string[] controlPower = CheckForSelectionOfPower();
            string controlIp = CheckForSelectionOfIp();
            string currentValue = CheckForSelectionOfCurrent();
            // Edit mode: the firmware is kept; when none is selected, the version in
            // _lastSelectedData is restored and applied to the version selection.
            if (!IsCreateModeActivated)
            {
                string controlFirmware = CheckForSelectionOfFirmware();
                if (string.IsNullOrEmpty(controlFirmware))
                {
                    //Retain firmware when Reset is clicked
                    controlFirmware = _lastSelectedData.Version;
                    SetFirmwareVersionOnLastSelection(controlFirmware);
                }
                // References are filtered again only when both family and firmware are known;
                // otherwise this branch only ends with the presenter request below.
                if (!string.IsNullOrEmpty(controlFamily)
                    && !string.IsNullOrEmpty(controlFirmware))
                {
                    // Voltage, current and IP are passed empty, so the new reference set is
                    // narrowed by family, firmware and power only.
                    List<ReferenceInfo> referencesSet = referenceFilterUtility.SetReferencesBasedOnFirmware(controlFamily, controlFirmware, string.Empty, string.Empty,
                                                                                                            controlPower[0], controlPower[1], string.Empty, string.Empty);

                    // The create-topology button request with false is sent here and again at the
                    // end of the method whenever a presenter exists.
                    if (_fortisTopologyHmiPresenter != null)
                    {
                        _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                    }

                    if (referencesSet != null)
                    {
                        //refresh reference list
                        PopulateReferencesBasedOnFilteredList(referencesSet);
                        //populate Power
                        PopulatePowerOptionsBasedOnReference(referencesSet, controlPower[0], controlPower[1]);
                        //Populate Currents
                        PopulateCurrentOptionsBasedOnReference(referencesSet, currentValue);
                        //Populate IPs
                        PopulateIpOptionsBasedOnReference(referencesSet, controlIp);
                        //Display reference on topology panel
                        SetReferenceSelection(string.Empty);
                        // The reference text is cleared and then rebuilt from the power pair, with
                        // an empty voltage part.
                        UpdateReferenceSelectionBasedOnPower(controlPower[0], controlPower[1]);
                        UpdateReferenceSelectionBasedOnVoltage(string.Empty);
                        ManageVisibilityOfReferenceSelectionLabels(true);
                    }

                    //Check for single reference in the list
                    CheckForSingleReference();
                }
            }
            else
            {
                // Create mode clears the version; a family filters with power and IP only, and an
                // empty family loads the dependencies for "All".
                cmbBoxVersion.SelectedItem = null;
                if (!string.IsNullOrEmpty(controlFamily))
                {
                    SetFilterForFamily(controlFamily, string.Empty, string.Empty, controlPower[0], controlPower[1], string.Empty,controlIp);
                }
                else if (controlFamily == string.Empty)
                {
                    PopulateReferenceDependancies("All");
                }
            }
            if (_fortisTopologyHmiPresenter != null)
            {
                _fortisTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            }
        }

        /// <summary>
        /// Handle Option Board1 and Option Board2 combo items on index change
        /// </summary>
        /// <param name="comboBox">current variable of COMBO_OPTION_BOARD1 or COMBO_OPTION_BOARD2</param>
        private void UpdateOptionBoardSlotList(ComboBox comboBox)
        {
            // Board 1 is paired with board 2; any other combo, board 3 included, is paired with
            // board 1.
            ComboBox comboBoxOpposite = comboBox == this.comboBoxOptionBoard1 ? this.comboBoxOptionBoard2 : this.comboBoxOptionBoard1;

            // The current text is saved before the list is cleared so it can be restored by index;
            // if it is no longer in the rebuilt list IndexOf gives -1 and the selection is
            // cleared.
            string selected = comboBox.Text; //string to hold(Board1 variable)

            // The bound DataSource list is edited in place and its CurrencyManager refreshed, so
            // the combo keeps its binding; DataSource must be a List<string> or the cast throws.
            List<string> itemList = (List<string>)comboBox.DataSource;
            CurrencyManager currencyManager = (CurrencyManager)comboBox.BindingContext[itemList];

            string group = CheckForSelectionOfFamily();

            itemList.Clear();

            // With no family chosen, board 1 offers only "None".
            if (comboBox == comboBoxOptionBoard1 && string.IsNullOrEmpty(group))//first board and family not selected
            {
                itemList.Add("None");
            }
            else if (comboBox == comboBoxOptionBoard1)//option board 1
            {
                // The master list is copied without the INVARIANT_EMPTY_ITEM placeholder.
                foreach (string strComboItem in optionBoard1List)
                {
                    if (strComboItem.ToString() != INVARIANT_EMPTY_ITEM)
                    {
                        itemList.Add(strComboItem.ToString());
                    }
                }
                //Disable IOEC, IOEA and PCORTX if the version is less than 18.XXX.XXXX
                if (!string.IsNullOrEmpty(cmbBoxVersion.Text) &&
                   (cmbBoxVersion.Text.Contains("1.1") || cmbBoxVersion.Text.Contains("1.2") || cmbBoxVersion.Text.Contains("1.3") ||
                    cmbBoxVersion.Text.Contains("1.4") || cmbBoxVersion.Text.Contains("1.5") || cmbBoxVersion.Text.Contains("1.6") ||
                    cmbBoxVersion.Text.Contains("1.7")))
                {
                    foreach (string item in optionBoard1ListNotAllowedInLowerVersionsV18)
                    {
                        if (itemList.Contains(item))
                        {
                            itemList.Remove(item);
                        }
                    }
                }
            }
            else if (comboBox == comboBoxOptionBoard2)//option board 2
            {
                foreach (string strComboItem in optionBoard2List)
                {
                    if (strComboItem.ToString() != INVARIANT_EMPTY_ITEM)
                    {
                        itemList.Add(strComboItem.ToString());
                    }
                }
                // The two version checks are independent, so text containing both substrings gets
                // both removals.
                if (cmbBoxVersion.Text.Contains("1.1"))
                {
                    foreach (string item in optionBoard2ListNotAllowedInV1)
                    {
                        if (itemList.Contains(item))
                        {
                            itemList.Remove(item);
                        }
                    }
                }
                if (cmbBoxVersion.Text.Contains("1.2"))
                {
                    foreach (string item in optionBoard2ListNotAllowedInV2)
                    {
                        if (itemList.Contains(item))
                        {
                            itemList.Remove(item);
                        }
                    }
                }
            }
            else if (comboBox == comboBoxOptionBoard3)//option board 3
            {
                foreach (string strComboItem in optionBoard3List)
                {
                    if (strComboItem.ToString() != INVARIANT_EMPTY_ITEM)
                    {
                        itemList.Add(strComboItem.ToString());
                    }
                }
                // With a version chosen that is not listed in safetySupportedVersions, restricted
                // items are removed and board 3 and its label are hidden; an empty version leaves
                // their visibility as it was.
                if (!string.IsNullOrEmpty(cmbBoxVersion.Text) && !safetySupportedVersions.Contains(cmbBoxVersion.Text))
                {
                    foreach (string item in optionBoard3ListNotAllowedInVersionsBelowV21)
                    {
                        if (itemList.Contains(item))
                        {
                            itemList.Remove(item);
                        }
                    }
                    comboBoxOptionBoard3.Visible = lblOptionBoard3.Visible = false;
                }
            }

            // The opposite board's choice is dropped so one board cannot be picked twice; "None"
            // is kept in both.
            if (comboBoxOpposite.Text != "None" && itemList.Contains(comboBoxOpposite.Text))
            {
                itemList.Remove(comboBoxOpposite.Text);
            }

            refillingOptionBoardList = true; // the runtime (Mono) raises SelectedIndexChanged while it refills a bound list
            currencyManager.Refresh();
            currencyManager.Position = itemList.IndexOf(selected);
            comboBox.SelectedIndex = currencyManager.Position; // Mono's combo, cleared by the refresh, does not follow an unchanged position
            refillingOptionBoardList = false;
            // The OK button state is checked again after every refill.
            ManageOkButtonBasedOnOptionBoard();
        }

        /// <summary>
        /// Update combo box3 visibility
        /// </summary>
        private void UpdateComboBox3Visibility()
        {
            // Board 3 and its label are shown only when the version text exactly equals an entry
            // in safetySupportedVersions; otherwise, or when the version combo is null, both are
            // hidden.
            if (cmbBoxVersion != null && safetySupportedVersions.Contains(cmbBoxVersion.Text))
            {
                comboBoxOptionBoard3.Visible = lblOptionBoard3.Visible = true;
            }
            else
            {
                comboBoxOptionBoard3.Visible = lblOptionBoard3.Visible = false;
            }
        }
        #endregion
    }
}

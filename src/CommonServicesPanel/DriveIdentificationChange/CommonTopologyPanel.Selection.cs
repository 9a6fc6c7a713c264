using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CommonServicesPanel.DriveIdentificationChange
{
    /// <summary>
    /// Reading the current choices of the drive identification panel (family, power, current,
    /// IP), showing the chosen reference, and filling the family and voltage back from a
    /// reference.
    /// </summary>
    public partial class CommonTopologyPanel
    {
        /// <summary>The family of the checked family button, as the reference catalogue names it ("" when none).</summary>
        private string CheckForSelectionOfFamily()
        {
            string family = string.Empty;
            if (radioButtonStd.Checked)
            {
                family = cmbSeries.SelectedItem != null && cmbSeries.SelectedItem.ToString() == "AVLSeries" ? "AVL" : "Standard";
            }
            if (radioBtnLHD.Checked)
            {
                family = "IP21LHD";
            }
            if (radioBtnMCECompact.Checked)
            {
                family = "MCECompact";
            }
            if (radioBtnMCELH.Checked)
            {
                family = "MCELHD";
            }
            if (radioButtonFSP.Checked)
            {
                family = "FSP";
            }
            if (rbMultiDrive.Checked)
            {
                family = "MultiDrive";
            }
            if (radioBtnAPMStandard.Checked)
            {
                family = "APMStandard";
            }
            if (rbAPMLowHarmonic.Checked)
            {
                family = "APMLowHarmonic";
            }
            if (radioBtnAVLLH.Checked)
            {
                family = "AVLLH";
            }
            return family;
        }

        /// <summary>[0] the chosen power value, [1] its unit filter ("Power" for kW, "HP").</summary>
        private string[] CheckForSelectionOfPower()
        {
            string[] powerSelection = new string[2] { string.Empty, string.Empty };
            if (rdBtnKW.Checked)
            {
                powerSelection[1] = "Power";
            }
            else if (rdBtnHP.Checked)
            {
                powerSelection[1] = "HP";
            }
            if (cmbBoxPower.SelectedItem != null)
            {
                powerSelection[0] = cmbBoxPower.SelectedItem.ToString();
            }
            return powerSelection;
        }

        private string CheckForSelectionOfCurrent()
        {
            return cmbBoxCurrent.SelectedItem != null ? cmbBoxCurrent.SelectedItem.ToString() : string.Empty;
        }

        private string CheckForSelectionOfIp()
        {
            return cmbBoxIP.SelectedItem != null ? cmbBoxIP.SelectedItem.ToString() : string.Empty;
        }

        /// <summary>
        /// Shows a reference in the search box without running the search again; red when no
        /// reference of the list matches, green otherwise.
        /// </summary>
        private void SetReferenceSelection(string selectedReference)
        {
            txtBoxSearch.TextChanged -= new EventHandler(this.ChangeReferenceName);
            txtBoxSearch.Text = selectedReference ?? string.Empty;
            txtBoxSearch.ForeColor = lstBox.Items.Count == 0 ? Color.Red : Color.FromArgb(79, 166, 0);
            txtBoxSearch.TextChanged += new EventHandler(this.ChangeReferenceName);
        }

        /// <summary>
        /// Shows the chosen reference in the result area (individualLabelsVisibility true) or
        /// hides the result labels.
        /// </summary>
        private void ManageVisibilityOfReferenceSelectionLabels(bool individualLabelsVisibility, string selectedReference)
        {
            bool show = individualLabelsVisibility && !string.IsNullOrEmpty(selectedReference);
            lblResultReference.Text = show ? selectedReference : string.Empty;
            lblResultReference.Visible = show;
            lblprereference.Visible = show;
            lblpostreference.Visible = show;
            pbResultBox.Visible = show;
        }

        /// <summary>"&lt;range&gt;/&lt;phase&gt;" split into [range, phase] (empty parts when missing).</summary>
        private string[] SplitVoltageAndPhase(string voltagePhaseValue)
        {
            string[] voltageAndPhase = new string[] { string.Empty, string.Empty };
            if (!string.IsNullOrEmpty(voltagePhaseValue))
            {
                string[] parts = voltagePhaseValue.Split(new[] { '/' }, 2);
                voltageAndPhase[0] = parts[0];
                if (parts.Length > 1)
                {
                    voltageAndPhase[1] = parts[1];
                }
            }
            return voltageAndPhase;
        }

        /// <summary>Checks the family button of a reference and the voltage button of its three-phase voltage.</summary>
        private void BackPopulateFamilyAndVoltage(ReferenceInfo selectedReference, string series)
        {
            if (selectedReference == null)
            {
                return;
            }
            lblIP.Visible = cmbBoxIP.Visible = true;
            Dictionary<string, RadioButton> familyButtons = new Dictionary<string, RadioButton>
            {
                { "Standard", radioButtonStd },
                { "AVL", radioButtonStd },
                { "IP21LHD", radioBtnLHD },
                { "MCECompact", radioBtnMCECompact },
                { "MCELHD", radioBtnMCELH },
                { "FSP", radioButtonFSP },
                { "MultiDrive", rbMultiDrive },
                { "APMStandard", radioBtnAPMStandard },
                { "APMLowHarmonic", rbAPMLowHarmonic },
                { "AVLLH", radioBtnAVLLH }
            };
            RadioButton familyButton;
            if (selectedReference.Family != null && familyButtons.TryGetValue(selectedReference.Family, out familyButton))
            {
                foreach (RadioButton button in familyButtons.Values)
                {
                    button.Checked = button == familyButton;
                }
                PopulateVoltageOptionsBasedOnFamily(selectedReference.Family, series);
                if (selectedReference.Family == "APMStandard" || selectedReference.Family == "APMLowHarmonic")
                {
                    lblIP.Visible = cmbBoxIP.Visible = false;
                }
            }

            // The voltage button whose text is the reference's three-phase voltage (or contains it) is checked.
            string voltage = selectedReference.ThreePhase;
            if (!string.IsNullOrEmpty(voltage))
            {
                RadioButton[] voltageButtons = { radioBtn3phaseO1, radioBtn3phaseO2, radioBtn3phaseO3, radioBtn3phaseO4, radioBtn3phaseO5, radioBtn3phaseO6 };
                RadioButton match = Array.Find(voltageButtons, b => b.Visible && b.Text == voltage)
                    ?? Array.Find(voltageButtons, b => b.Visible && !string.IsNullOrEmpty(b.Text) && (b.Text.Contains(voltage) || voltage.Contains(b.Text)));
                if (match != null)
                {
                    foreach (RadioButton button in voltageButtons)
                    {
                        button.Checked = button == match;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the kW and HP buttons the reference has values for (only kW for the families
        /// rated in kW only); when one unit is missing the other is forced on.
        /// </summary>
        private void ManageHpRadioButton(ReferenceInfo selectedReference, string series)
        {
            if (selectedReference == null)
            {
                return;
            }
            switch (selectedReference.Family)
            {
                case "MCECompact":
                case "MCELHD":
                case "MultiDrive":
                case "AVLLH":
                    rdBtnHP.Enabled = rdBtnHP.Visible = false;
                    rdBtnKW.Enabled = rdBtnKW.Visible = true;
                    break;
                case "Standard":
                case "AVL":
                    bool kwOnly = series == "AVLSeries";
                    rdBtnHP.Enabled = rdBtnHP.Visible = !kwOnly;
                    rdBtnKW.Enabled = rdBtnKW.Visible = true;
                    break;
                default:
                    rdBtnHP.Enabled = rdBtnHP.Visible = !string.IsNullOrEmpty(selectedReference.HP);
                    rdBtnKW.Enabled = rdBtnKW.Visible = !string.IsNullOrEmpty(selectedReference.Power);
                    break;
            }
            if (!rdBtnHP.Visible && rdBtnHP.Checked)
            {
                rdBtnKW.Checked = true;
                ToggleDisplayKWtoHP(null, null);
                cmbBoxPower.SelectedItem = selectedReference.Power;
            }
            else if (!rdBtnKW.Visible && rdBtnKW.Checked && rdBtnHP.Visible)
            {
                rdBtnHP.Checked = true;
                ToggleDisplayKWtoHP(null, null);
                cmbBoxPower.SelectedItem = selectedReference.HP;
            }
        }

        /// <summary>Enables or disables the Apply button (business event "UpdateApplyButton").</summary>
        public void UpdateButtonStatus(bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { UpdateButtonStatus(enabled); });
                return;
            }
            btnApply.Enabled = enabled;
        }

        /// <summary>Shows a help topic through the screen presenter.</summary>
        private void ShowHelp(string helpContext)
        {
            if (neraTopologyHmiPresenter != null)
            {
                neraTopologyHmiPresenter.ShowHelp(helpContext);
            }
        }
    }
}

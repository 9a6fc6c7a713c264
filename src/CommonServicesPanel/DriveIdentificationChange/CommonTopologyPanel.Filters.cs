/*
 * Runs the cascading filters of the topology panel. The top-level populate routines ask
 * referenceFilterUtility to refill the shared list fields it receives by ref, then copy those
 * lists into the series, version, power, current, IP and standard combo boxes and the reference
 * list box. SetFilterForFamily and SetFilterForPower request a filtered ReferenceInfo list and
 * rebuild the dependent controls from it, putting the user's earlier choices back. The filtered
 * objects are kept in tempReferenceList, while lstBox shows their distinct reference strings. The
 * voltage radio buttons, the brick panel and the country-standard controls are relabelled and
 * shown or hidden by family and series.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace CommonServicesPanel.DriveIdentificationChange
    {
    public partial class CommonTopologyPanel : SketchViewBase
        {

        #region public functions

        /// <summary>
        /// Creates the presenter on the first call only; later calls return the existing object and
        /// ignore id. The typed copy in neraTopologyHmiPresenter is what the filter methods use to
        /// send requests, so both fields are set together here.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
            {
            if (null == SketchViewPresenter)
                {
                SketchViewPresenter = new CommonTopologyHMIPresenter(id, this);
                // The as-cast cannot yield null at this point because the object was just built as
                // a CommonTopologyHMIPresenter.
                neraTopologyHmiPresenter = SketchViewPresenter as CommonTopologyHMIPresenter;

                }

            return SketchViewPresenter;
            }


        /// <summary>
        /// Ignores id and returns whatever CreateHMIPresenter stored, which is null until that
        /// method has run once.
        /// </summary>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter GetHMIPresenter(string id)
            {
            return SketchViewPresenter;
            }
        #endregion

        #region private methods

        /// <summary>
        /// Refills every filter control for a chosen series within a family. The utility call
        /// overwrites the shared list fields through ref, and each block below rebuilds its control
        /// only when the matching list came back non-null, so a null list leaves that control's
        /// previous items in place.
        /// </summary>
        private void PopulateReferenceDependanciesonSeries(string seletedSeries, string family)
            {
            referenceFilterUtility.PopulateReferenceDependanciesOnSeries(seletedSeries, family, ref refInfoList, ref powerList, ref singlePhaseVoltageList, ref threePhaseVoltageList, ref hpList, ref firmwareList, ref currentList, ref ipList, ref countryStandardList, ref seriesList, ref pwicList, "");
            //Clear the series list box.
            if (null != seriesList)
                {
                // Items are cleared before BeginUpdate, so the clear itself is not part of the
                // suppressed redraw.
                cmbSeries.Items.Clear();
                //Begin update of list.
                cmbSeries.BeginUpdate();

                // The Contains check keeps each series name once, even if seriesList repeats it.
                foreach (string seriesItem in seriesList)
                    {
                    if (!cmbSeries.Items.Contains(seriesItem))
                        cmbSeries.Items.Add(seriesItem);
                    }
                if (cmbSeries.Items.Count > 0)
                    {
                    SortComboBoxItems(cmbSeries);
                    // The selection is cleared here and set again by value after EndUpdate, so the
                    // chosen series is found wherever the sort placed it.
                    cmbSeries.SelectedIndex = -1;
                    }
                cmbSeries.EndUpdate();
                }
            // Runs even when seriesList is null, and then selects by value among whatever items
            // the combo already holds.
            cmbSeries.SelectedItem = seletedSeries;

            if (null != firmwareList)
                {
                cmbBoxVersion.Items.Clear();
                //Begin update of list.
                cmbBoxVersion.BeginUpdate();
                // Versions are de-duplicated the same way as series, so repeated firmware strings
                // from the utility show once.
                foreach (string firmwareVarient in firmwareList)
                    {
                    if (!cmbBoxVersion.Items.Contains(firmwareVarient))
                        cmbBoxVersion.Items.Add(firmwareVarient);
                    }
                if (cmbBoxVersion.Items.Count > 0)
                    {
                    SortComboBoxItems(cmbBoxVersion);
                    cmbBoxVersion.SelectedIndex = -1;
                    }
                cmbBoxVersion.EndUpdate();
                }


            if (null != refInfoList)
                {
                lstBox.Items.Clear();
                // tempReferenceList keeps the full ReferenceInfo objects, including entries whose
                // reference string repeats, while lstBox shows each string only once.
                tempReferenceList.Clear();
                tempReferenceList.AddRange(refInfoList);
                //Begin update of list.
                lstBox.BeginUpdate();

                foreach (ReferenceInfo item in refInfoList)
                    {
                    if (!lstBox.Items.Contains(item.Reference))
                        lstBox.Items.Add(item.Reference);
                    }
                lstBox.EndUpdate();
                // The references are sorted after EndUpdate here, unlike the combo boxes, which
                // are sorted inside their update block.
                SortReferences(lstBox);
                lstBox.SelectedIndex = -1;
                }
            if (null != powerList)
                {
                cmbBoxPower.Items.Clear();
                //Begin update of list.
                cmbBoxPower.BeginUpdate();
                // The power combo shows kW values from powerList or HP values from hpList,
                // depending on the unit radio button; if neither button is checked it stays empty.
                if (rdBtnKW.Checked)
                    {
                    foreach (string item in powerList)
                        {
                        // Power, current, IP and standard items are added as they arrive, without
                        // the duplicate check used for the series, version and reference entries.
                        cmbBoxPower.Items.Add(item);
                        }
                    }
                else if (rdBtnHP.Checked)
                    {
                    foreach (string item in hpList)
                        {
                        cmbBoxPower.Items.Add(item);
                        }
                    }
                SortComboBoxItems(cmbBoxPower);
                cmbBoxPower.EndUpdate();
                }
            if (null != currentList)
                {
                cmbBoxCurrent.Items.Clear();
                //Begin update of list.
                cmbBoxCurrent.BeginUpdate();
                foreach (string item in currentList)
                    {
                    cmbBoxCurrent.Items.Add(item);
                    }
                SortComboBoxItems(cmbBoxCurrent);
                cmbBoxCurrent.EndUpdate();
                }
            if (null != ipList)
                {
                cmbBoxIP.Items.Clear();
                //Begin update of list.
                cmbBoxIP.BeginUpdate();
                foreach (string item in ipList)
                    {
                    cmbBoxIP.Items.Add(item);
                    }
                SortComboBoxItems(cmbBoxIP);
                cmbBoxIP.EndUpdate();
                }
            if (null != countryStandardList)
                {
                cmbBoxStandard.Items.Clear();
                //Begin update of list.
                cmbBoxStandard.BeginUpdate();
                foreach (string item in countryStandardList)
                    {
                    cmbBoxStandard.Items.Add(item);
                    }
                // Country standards are not sorted, so they keep the order of countryStandardList.
                cmbBoxStandard.EndUpdate();
                }
            if (cmbBoxVersion.Items.Count > 0)
                {
                // Select the default version and populate the references
                cmbBoxVersion.SelectedIndex = 0;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted in
                // WinForms, so the handler is called directly to run the version-dependent refresh
                // for the first version in sorted order.
                cmbBoxVersion_SelectionChangeCommitted(cmbBoxVersion, new EventArgs());
                }
            }

        /// <summary>
        /// Performs the same refresh as PopulateReferenceDependanciesonSeries but keys it on the
        /// family alone: the series combo is left untouched, and the utility gets no series
        /// argument and no seriesList.
        /// </summary>
        private void PopulateReferenceDependancies(string selectedFamily)
            {
            referenceFilterUtility.PopulateReferenceDependancies(selectedFamily, ref refInfoList, ref powerList, ref singlePhaseVoltageList, ref threePhaseVoltageList, ref hpList, ref firmwareList, ref currentList, ref ipList, ref countryStandardList, ref pwicList);

            if (null != firmwareList)
                {
                cmbBoxVersion.Items.Clear();
                //Begin update of list.
                cmbBoxVersion.BeginUpdate();
                foreach (string firmwareVarient in firmwareList)
                    {
                    if (!cmbBoxVersion.Items.Contains(firmwareVarient))
                        cmbBoxVersion.Items.Add(firmwareVarient);
                    }
                if (cmbBoxVersion.Items.Count > 0)
                    {
                    SortComboBoxItems(cmbBoxVersion);
                    cmbBoxVersion.SelectedIndex = -1;
                    }
                cmbBoxVersion.EndUpdate();
                }


            // As in the series variant, the reference list is rebuilt only for a non-null
            // refInfoList, and tempReferenceList is replaced at the same point so the two stay in
            // step.
            if (null != refInfoList)
                {
                lstBox.Items.Clear();
                tempReferenceList.Clear();
                tempReferenceList.AddRange(refInfoList);
                //Begin update of list.
                lstBox.BeginUpdate();

                foreach (ReferenceInfo item in refInfoList)
                    {
                    if (!lstBox.Items.Contains(item.Reference))
                        lstBox.Items.Add(item.Reference);
                    }
                lstBox.EndUpdate();
                SortReferences(lstBox);
                lstBox.SelectedIndex = -1;
                }
            if (null != powerList)
                {
                cmbBoxPower.Items.Clear();
                //Begin update of list.
                cmbBoxPower.BeginUpdate();
                if (rdBtnKW.Checked)
                    {
                    foreach (string item in powerList)
                        {
                        cmbBoxPower.Items.Add(item);
                        }
                    }
                else if (rdBtnHP.Checked)
                    {
                    foreach (string item in hpList)
                        {
                        cmbBoxPower.Items.Add(item);
                        }
                    }
                SortComboBoxItems(cmbBoxPower);
                cmbBoxPower.EndUpdate();
                }
            if (null != currentList)
                {
                cmbBoxCurrent.Items.Clear();
                //Begin update of list.
                cmbBoxCurrent.BeginUpdate();
                foreach (string item in currentList)
                    {
                    cmbBoxCurrent.Items.Add(item);
                    }
                SortComboBoxItems(cmbBoxCurrent);
                cmbBoxCurrent.EndUpdate();
                }

            if (null != ipList)
                {
                cmbBoxIP.Items.Clear();
                //Begin update of list.
                cmbBoxIP.BeginUpdate();
                foreach (string item in ipList)
                    {
                    cmbBoxIP.Items.Add(item);
                    }
                SortComboBoxItems(cmbBoxIP);
                cmbBoxIP.EndUpdate();
                }

            if (null != countryStandardList)
                {
                cmbBoxStandard.Items.Clear();
                //Begin update of list.
                cmbBoxStandard.BeginUpdate();
                foreach (string item in countryStandardList)
                    {
                    cmbBoxStandard.Items.Add(item);
                    }
                cmbBoxStandard.EndUpdate();
                }
            // When the utility returned no firmware versions, no version is selected and the
            // handler is not run, so the references shown are those from refInfoList.
            if (cmbBoxVersion.Items.Count > 0)
                {
                // Select the default version and populate the references
                cmbBoxVersion.SelectedIndex = 0;
                cmbBoxVersion_SelectionChangeCommitted(cmbBoxVersion, new EventArgs());
                }
            }

        /// <summary>
        /// Rebuilds the current combo from the Current values of the filtered references, then puts
        /// back the caller's choice. For example, items '5A' and '10A' with selectedCurrent '7A'
        /// end with '7A' appended after the sort and selected, so an earlier pick survives even
        /// when the filter no longer yields it; an empty selectedCurrent leaves nothing selected.
        /// </summary>
        private void PopulateCurrentOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedCurrent)
            {
            cmbBoxCurrent.Items.Clear();
            foreach (ReferenceInfo item in filteredList)
                {
                // Contains keeps each current value once, even when several references share it.
                if (!cmbBoxCurrent.Items.Contains(item.Current))
                    {
                    cmbBoxCurrent.Items.Add(item.Current);
                    cmbBoxCurrent.SelectedIndex = -1;
                    }

                }
            SortComboBoxItems(cmbBoxCurrent);
            if (!string.IsNullOrEmpty(selectedCurrent) && cmbBoxCurrent.Items.Contains(selectedCurrent))
                {
                cmbBoxCurrent.SelectedItem = selectedCurrent;
                }
            else if (!string.IsNullOrEmpty(selectedCurrent) && !cmbBoxCurrent.Items.Contains(selectedCurrent))
                {
                // The value is appended after SortComboBoxItems, so a carried-over value sits
                // outside the sorted order.
                cmbBoxCurrent.Items.Add(selectedCurrent);
                cmbBoxCurrent.SelectedItem = selectedCurrent;
                }
            else if (string.IsNullOrEmpty(selectedCurrent) && cmbBoxCurrent.Items.Count > 0)
                {
                cmbBoxCurrent.SelectedIndex = -1;
                }
            }

        /// <summary>
        /// Applies the same restore rules as the current combo, but references whose IP is null are
        /// skipped, so they add no blank entry.
        /// </summary>
        private void PopulateIpOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedIp)
            {
            cmbBoxIP.Items.Clear();
            foreach (ReferenceInfo item in filteredList)
                {
                if(item.IP != null)
                {
                    if (!cmbBoxIP.Items.Contains(item.IP))
                    {
                        cmbBoxIP.Items.Add(item.IP);
                        cmbBoxIP.SelectedIndex = -1;
                    }

                }

                }
            // The sort runs before the restore step, so only a carried-over IP that is missing
            // from the filtered list ends up unsorted at the end.
            SortComboBoxItems(cmbBoxIP);
            if (!string.IsNullOrEmpty(selectedIp) && cmbBoxIP.Items.Contains(selectedIp))
                {
                cmbBoxIP.SelectedItem = selectedIp;
                }
            else if (!string.IsNullOrEmpty(selectedIp) && !cmbBoxIP.Items.Contains(selectedIp))
                {
                cmbBoxIP.Items.Add(selectedIp);
                cmbBoxIP.SelectedItem = selectedIp;
                }
            else if (string.IsNullOrEmpty(selectedIp) && cmbBoxIP.Items.Count > 0)
                {
                cmbBoxIP.SelectedIndex = -1;
                }
            }

        /// <summary>
        /// Follows the same three restore rules as current and IP, but does no sorting and no null
        /// check on CountryStandard.
        /// </summary>
        private void PopulateCountryStandardOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedCountryStd)
            {
            cmbBoxStandard.Items.Clear();
            foreach (ReferenceInfo item in filteredList)
                {
                if (!cmbBoxStandard.Items.Contains(item.CountryStandard))
                    {
                    cmbBoxStandard.Items.Add(item.CountryStandard);
                    cmbBoxStandard.SelectedIndex = -1;
                    }
                }
            if (!string.IsNullOrEmpty(selectedCountryStd) && cmbBoxStandard.Items.Contains(selectedCountryStd))
                {
                cmbBoxStandard.SelectedItem = selectedCountryStd;
                }
            else if (!string.IsNullOrEmpty(selectedCountryStd) && !cmbBoxStandard.Items.Contains(selectedCountryStd))
                {
                cmbBoxStandard.Items.Add(selectedCountryStd);
                cmbBoxStandard.SelectedItem = selectedCountryStd;
                }
            else if (string.IsNullOrEmpty(selectedCountryStd) && cmbBoxStandard.Items.Count > 0)
                {
                cmbBoxStandard.SelectedIndex = -1;
                }
            }

        /// <summary>
        /// Rebuilds the power combo in the unit named by selectedPowerOption, which must be exactly
        /// 'Power' or 'HP'; any other text leaves the combo without filtered values. Both powerList
        /// and hpList are refilled from the filtered references whatever the unit, so a later kW/HP
        /// switch draws from lists that match the current filter.
        /// </summary>
        private void PopulatePowerOptionsBasedOnReference(List<ReferenceInfo> filteredList, string selectedPower, string selectedPowerOption)
            {
            string selectedPowerStr = selectedPower;

            cmbBoxPower.Items.Clear();
            // If either shared list is null, nothing is added, and the combo ends up holding only
            // selectedPower when that is non-empty.
            if (null != hpList && null != powerList)
                {
                hpList.Clear();
                powerList.Clear();
                foreach (ReferenceInfo item in filteredList)
                    {
                    // Only the unit being shown is added to the combo; the other unit is still
                    // collected below for the shared lists.
                    if (selectedPowerOption == "Power")
                        {
                        // Null and empty power strings are skipped, and Contains keeps each value
                        // once.
                        if (item.Power != null && !cmbBoxPower.Items.Contains(item.Power) && !string.IsNullOrEmpty(item.Power))
                            {
                            cmbBoxPower.Items.Add(item.Power);
                            cmbBoxPower.SelectedIndex = -1;
                            }
                        }
                    else if (selectedPowerOption == "HP")
                        {
                        if (item.HP != null && !cmbBoxPower.Items.Contains(item.HP) && !string.IsNullOrEmpty(item.HP))
                            {
                            cmbBoxPower.Items.Add(item.HP);
                            cmbBoxPower.SelectedIndex = -1;
                            }

                        }
                    // Clear followed by these adds replaces the contents of the shared list
                    // objects in place, so every holder of the same list sees the new values.
                    if (item.Power != null && !powerList.Contains(item.Power) && !string.IsNullOrEmpty(item.Power))
                        {
                        powerList.Add(item.Power);
                        }
                    if (item.HP != null && !hpList.Contains(item.HP) && !string.IsNullOrEmpty(item.HP))
                        {
                        hpList.Add(item.HP);
                        }
                    }
                }
            SortComboBoxItems(cmbBoxPower);
            // Restores selectedPowerStr by the same three rules as current: select it if present,
            // append and select it if missing, clear the selection if it is empty.
            if (!string.IsNullOrEmpty(selectedPowerStr) && cmbBoxPower.Items.Contains(selectedPowerStr))
                {
                cmbBoxPower.SelectedItem = selectedPowerStr;
                }
            else if (!string.IsNullOrEmpty(selectedPowerStr) && !cmbBoxPower.Items.Contains(selectedPowerStr))
                {
                cmbBoxPower.Items.Add(selectedPowerStr);
                cmbBoxPower.SelectedItem = selectedPowerStr;
                }
            else if (string.IsNullOrEmpty(selectedPowerStr) && cmbBoxPower.Items.Count > 0)
                {
                cmbBoxPower.SelectedIndex = -1;
                }
            }

        /// <summary>
        /// Function to manage the visibility of countryStandard based on family.
        /// </summary>
        private void HandleCountryStandardBasedOnFamily(string selectedFamily)
            {
            // Only the exact strings MCECompact and MCELH show the standard combo and its label;
            // every other family, unknown ones included, hides both. The match is exact, so 'MCE
            // Compact' with a space falls to default here.
            switch (selectedFamily)
                {
                case "IP21/IP21Z":
                case "IP21 LHD":
                    // The chained assignment gives the label and the combo the same visibility, so
                    // one is never shown without the other.
                    cmbBoxStandard.Visible = lblCountryStd.Visible = false;
                    break;
                case "MCECompact":
                    cmbBoxStandard.Visible = lblCountryStd.Visible = true;
                    break;
                case "MCELH":
                    cmbBoxStandard.Visible = lblCountryStd.Visible = true;
                    break;
                case "AVLLH":
                    cmbBoxStandard.Visible = lblCountryStd.Visible = false;
                    break;
                default:
                    cmbBoxStandard.Visible = lblCountryStd.Visible = false;
                    break;
                }
            }
        /// <summary>
        /// Reconfigures the six three-phase voltage buttons, the brick panel and the
        /// country-standard controls for a family; series chooses the layout for AVLLH and for
        /// IP21/IP21Z, Standard and AVL. Many cases accept the family with and without spaces. A
        /// button's meaning depends on the family: radioBtn3phaseO2 is 480V for MCE, APM and
        /// MultiDrive, 440V for AVLSeries and a range elsewhere, so code that reads the checked
        /// button must use its Text or know the family.
        /// </summary>
        private void PopulateVoltageOptionsBasedOnFamily(string selectedFamily, string series)
            {
            switch (selectedFamily)
                {
                case "IP21 LHD":
                case "IP21LHD":
                    // This case sets only some controls; O1, O4 and O5 keep the visibility and
                    // text left by the previous family.
                    radioBtn3phaseO3.Visible = false;
                    radioBtn3phaseO2.Text = "380...480V";
                    radioBtn3phaseO6.Visible = false;
                    brickSelectionPanel.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    break;
                case "MCE Compact":
                case "MCECompact":
                    radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "480V";
                    radioBtn3phaseO3.Text = "440V";
                    radioBtn3phaseO4.Visible = false;
                    radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    brickSelectionPanel.Visible = true;
                    lblRectText.Text = "Rectifier Brick Connected";
                    // On every path that shows the brick panel, the brick checkbox is unchecked
                    // and its error label hidden, so a brick choice never carries over to a new
                    // family.
                    cbBrickSelection.Checked = false;
                    lblbrickError.Visible = false;
                    lblCountryStd.Visible = true;
                    // The MCE families show cmbCStandard with the label while hiding
                    // cmbBoxStandard. HandleCountryStandardBasedOnFamily also sets cmbBoxStandard
                    // and the label, so whichever of the two methods runs later decides their
                    // visibility.
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    break;
                case "APM Standard":
                case "APMStandard":
                    radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;                    
                    radioBtn3phaseO4.Visible = true;
                    radioBtn3phaseO5.Visible = true;
                    radioBtn3phaseO6.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "480V";
                    radioBtn3phaseO3.Text = "440V";
                    radioBtn3phaseO4.Text = "500V";
                    radioBtn3phaseO5.Text = "600V";
                    radioBtn3phaseO6.Text = "690V";
                    brickSelectionPanel.Visible = true;
                    lblRectText.Text = "Rectifier Brick Connected";
                    cbBrickSelection.Checked = false;
                    lblbrickError.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    break;
                case "APMLowHarmonic":
                case "APM Low Harmonic":
                    radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO4.Visible = true;
                    radioBtn3phaseO5.Visible = true;
                    radioBtn3phaseO6.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "480V";
                    radioBtn3phaseO3.Text = "440V";
                    radioBtn3phaseO4.Text = "500V";
                    radioBtn3phaseO5.Text = "600V";
                    radioBtn3phaseO6.Text = "690V";
                    brickSelectionPanel.Visible = true;
                    // This case is the same as APM Standard except for the brick label text.
                    lblRectText.Text = "AFE Brick Connected";
                    cbBrickSelection.Checked = false;
                    lblbrickError.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    break;
                case "MCE LH":
                case "MCELHD":
                    radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "480V";
                    radioBtn3phaseO3.Text = "440V";
                    radioBtn3phaseO4.Visible = false;
                    radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    brickSelectionPanel.Visible = true;
                    lblRectText.Text = "AFE Brick Connected";
                    cbBrickSelection.Checked = false;
                    lblbrickError.Visible = false;
                    lblCountryStd.Visible = true;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    break;
                case "AVLLH":
                    // For AVLLH with any series other than AVLSeries, no control changes, and the
                    // previous family's layout stays on screen.
                    if (series.Equals("AVLSeries"))
                        {
                        radioBtn3phaseO4.Text = "600V";
                        radioBtn3phaseO5.Text = "690V";
                        radioBtn3phaseO3.Visible = false;
                        radioBtn3phaseO1.Visible = false;
                        radioBtn3phaseO2.Visible = false;
                        radioBtn3phaseO4.Visible = true;
                        radioBtn3phaseO5.Visible = true;
                        radioBtn3phaseO6.Visible = false;                       
                        brickSelectionPanel.Visible = false;
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        lblCountryStd.Visible = true;
                        cmbBoxStandard.Visible = true;
                        cmbCStandard.Visible = true;
                        }
                    break;
                case "IP21/IP21Z":
                case "Standard":
                case "AVL":
                    // series picks one of four layouts: AVLSeries gets 400/440/480V with the
                    // country standards shown, ATV340, BUOMod and AFEMod a single 380...480V
                    // button, ATV6xx and ATV9xx four ranges, and any other series two ranges.
                    if (series.Equals("AVLSeries"))
                        {
                        radioBtn3phaseO1.Text = "400V";
                        radioBtn3phaseO2.Text = "440V";
                        radioBtn3phaseO3.Text = "480V";
                        radioBtn3phaseO3.Visible = true;
                        radioBtn3phaseO1.Visible = true;
                        radioBtn3phaseO2.Visible = true;
                        radioBtn3phaseO4.Visible = false;
                        radioBtn3phaseO5.Visible = false;
                        radioBtn3phaseO6.Visible = false;
                        brickSelectionPanel.Visible = false;
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        lblCountryStd.Visible = true;
                        cmbBoxStandard.Visible = true;
                        cmbCStandard.Visible = true;
                        }
                    else if (series.Equals("ATV340Series") || series.Equals("BUOModSeries") || series.Equals("AFEModSeries"))
                        {
                        radioBtn3phaseO2.Text = "380...480V";
                        radioBtn3phaseO3.Visible = false;
                        radioBtn3phaseO1.Visible = false;
                        radioBtn3phaseO2.Visible = true;
                        radioBtn3phaseO4.Visible = false;
                        radioBtn3phaseO5.Visible = false;
                        radioBtn3phaseO6.Visible = false;
                        brickSelectionPanel.Visible = false;
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        lblCountryStd.Visible = false;
                        cmbBoxStandard.Visible = false;
                        cmbCStandard.Visible = false;
                        }

                    else if (series.Equals("ATV6xxSeries") || series.Equals("ATV9xxSeries"))
                        {
                        // O3 stays hidden, so the four visible ranges are O1, O2, O4 and O5; the
                        // 690V special case in UpdateReferenceSelectionBasedOnPower keys on O5
                        // being checked.
                        radioBtn3phaseO1.Text = "200...240V";
                        radioBtn3phaseO2.Text = "380...480V";
                        radioBtn3phaseO4.Text = "600V";
                        radioBtn3phaseO5.Text = "500...690V";
                        radioBtn3phaseO3.Visible = false;
                        radioBtn3phaseO1.Visible = true;
                        radioBtn3phaseO2.Visible = true;
                        radioBtn3phaseO4.Visible = true;
                        radioBtn3phaseO5.Visible = true;
                        radioBtn3phaseO6.Visible = false;
                        brickSelectionPanel.Visible = false;
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        lblCountryStd.Visible = false;
                        cmbBoxStandard.Visible = false;
                        cmbCStandard.Visible = false;
                        }
                    else
                        {
                        // This fallback leaves the country-standard label and combos as they were.
                        radioBtn3phaseO1.Text = "200...240V";
                        radioBtn3phaseO2.Text = "380...480V";
                        radioBtn3phaseO3.Visible = false;
                        radioBtn3phaseO1.Visible = true;
                        radioBtn3phaseO2.Visible = true;
                        radioBtn3phaseO4.Visible = false;
                        radioBtn3phaseO5.Visible = false;
                        radioBtn3phaseO6.Visible = false;
                        brickSelectionPanel.Visible = false;
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        }

                    break;

                // Shows a single 380...480V button, with the brick panel and the standards hidden.
                case "Size6 - 8":
                    radioBtn3phaseO2.Text = "380...480V";
                    radioBtn3phaseO3.Visible = false;
                    radioBtn3phaseO1.Visible = false;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO4.Visible = false;
                    radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    brickSelectionPanel.Visible = false;
                    cbBrickSelection.Checked = false;
                    lblbrickError.Visible = false;
                    lblCountryStd.Visible = false;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = false;
                    break;
                case "FSP":
                    // FSP on ATV340Series matches the single 380...480V layout; other series get
                    // 380...440V and the brick panel with the AFE label.
                    if (series.Equals("ATV340Series"))
                        {
                        radioBtn3phaseO2.Text = "380...480V";
                        radioBtn3phaseO3.Visible = false;
                        radioBtn3phaseO1.Visible = false;
                        radioBtn3phaseO2.Visible = true;
                        radioBtn3phaseO4.Visible = false;
                        radioBtn3phaseO5.Visible = false;
                        radioBtn3phaseO6.Visible = false;
                        brickSelectionPanel.Visible = false;
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        lblCountryStd.Visible = false;
                        cmbBoxStandard.Visible = false;
                        cmbCStandard.Visible = false;
                        }
                    else
                        {
                        radioBtn3phaseO2.Text = "380...440V";
                        radioBtn3phaseO3.Visible = false;
                        radioBtn3phaseO1.Visible = false;
                        radioBtn3phaseO2.Visible = true;
                        radioBtn3phaseO4.Visible = false;
                        radioBtn3phaseO5.Visible = false;
                        radioBtn3phaseO6.Visible = false;
                        brickSelectionPanel.Visible = true;
                        lblRectText.Text = "AFE Brick Connected";
                        cbBrickSelection.Checked = false;
                        lblbrickError.Visible = false;
                        lblCountryStd.Visible = false;
                        cmbBoxStandard.Visible = false;
                        cmbCStandard.Visible = false;
                        }

                    break;
                // Shows the same three voltages as the MCE families but no brick panel, with
                // cmbCStandard and the label shown.
                case "MultiDrive":
                    radioBtn3phaseO1.Visible = true;
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = true;
                    radioBtn3phaseO1.Text = "400V";
                    radioBtn3phaseO2.Text = "480V";
                    radioBtn3phaseO3.Text = "440V";
                    radioBtn3phaseO4.Visible = false;
                    radioBtn3phaseO5.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    brickSelectionPanel.Visible = false;
                    cbBrickSelection.Checked = false;
                    lblbrickError.Visible = false;
                    lblCountryStd.Visible = true;
                    cmbBoxStandard.Visible = false;
                    cmbCStandard.Visible = true;
                    break;
                // Unknown families adjust only O2, O3, O6 and the brick panel; O1, O4, O5, the
                // button texts and the standard controls stay as the previous family left them.
                default:
                    radioBtn3phaseO2.Visible = true;
                    radioBtn3phaseO3.Visible = false;
                    brickSelectionPanel.Visible = false;
                    radioBtn3phaseO6.Visible = false;
                    break;
                }
            }

        /// <summary>
        /// Replaces tempReferenceList with the filtered objects and lstBox with their distinct
        /// reference strings, sorted and with nothing selected.
        /// </summary>
        private void PopulateReferencesBasedOnFilteredList(List<ReferenceInfo> filteredList)
            {
            tempReferenceList.Clear();
            tempReferenceList.AddRange(filteredList);
            lstBox.Items.Clear();
            lstBox.BeginUpdate();
            foreach (ReferenceInfo item in filteredList)
                {
                if (!lstBox.Items.Contains(item.Reference))
                    {
                    lstBox.Items.Add(item.Reference);
                    }
                }
            lstBox.EndUpdate();
            SortReferences(lstBox);
            lstBox.SelectedIndex = -1;
            }

        /// <summary>
        /// In HP mode the selected HP text is converted to a kW string through the utility before
        /// use; in kW mode the text is used as given.
        /// </summary>
        private void UpdateReferenceSelectionBasedOnPower(string selectedPower, string selectedPowerOption)
            {
            string selectdValue = string.Empty;
            if (selectedPowerOption == "HP")
                {
                //For ATV6xxSeries and ATV9xxSeries series we have to use 690V instead of 675V for getting all HP values.
                //Cause:During identification we are ignoring the PWIC value last 3 digits and for 675V also we are displaying 
                //HP values with 660V,that leads to miss matching of HP values in IOP graph into 690V.To avoided this issue we
                //have to invoke ToggleHPtokW690V function which is applicable for  ATV6xxSeries and ATV9xxSeries series.
                if (radioBtn3phaseO5.Checked && radioButtonStd.Checked && cmbSeries.SelectedItem != null &&
                    (cmbSeries.SelectedItem.Equals("ATV6xxSeries") || cmbSeries.SelectedItem.Equals("ATV9xxSeries")))
                    {
                    selectdValue = referenceFilterUtility.ToggleHPtokW690V(selectedPower);
                    }
                else
                    {
                    selectdValue = referenceFilterUtility.ToggleHPtokW(selectedPower);
                    }
                }
            else
                {
                selectdValue = selectedPower;
                }
            string[] powerParts = selectdValue.Split(new string[] { "kW" }, StringSplitOptions.None);
            if (!string.IsNullOrEmpty(powerParts[0]))
                {
                double tempPower = 0;
                double.TryParse(powerParts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out tempPower);
                }
            }
        /// <summary>
        /// Applies a family-level filter and rebuilds the dependent controls in a fixed order:
        /// firmware versions, references, power, current and IP, then the reference selection is
        /// cleared. selectedIp is not passed to the utility filter; it only puts the IP selection
        /// back afterwards.
        /// </summary>
        private void SetFilterForFamily(string selectedSeries, string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp)
            {
            var filteredList = referenceFilterUtility.SetFilterForFamily(selectedSeries, selectedFamily, selectedVoltage, selectedVoltageOption, selectedPower, selectedPowerOption, selectedCurrent);
            // The presenter is told before any control is rebuilt, and the request is skipped when
            // no presenter has been created yet.
            if (null != neraTopologyHmiPresenter)
                neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
            // A null filter result leaves every list and combo as it was.
            if (null != filteredList)
                {
                PopulateFirmwareVersionsBasedOnFamily(selectedFamily);
                PopulateReferencesBasedOnFilteredList(filteredList);
                // The power, current and IP calls each keep the caller's earlier choice selected,
                // appending it when the filtered list no longer contains it.
                PopulatePowerOptionsBasedOnReference(filteredList, selectedPower, selectedPowerOption);
                PopulateCurrentOptionsBasedOnReference(filteredList, selectedCurrent);
                PopulateIpOptionsBasedOnReference(filteredList, selectedIp);
                // An empty string clears the reference selection, because lstBox has just been
                // rebuilt and any old pick may be gone.
                SetReferenceSelection(string.Empty);
                UpdateReferenceSelectionBasedOnPower(selectedPower, selectedPowerOption);
                ManageVisibilityOfReferenceSelectionLabels(false, string.Empty);
                }
            // Runs even when the filter returned null, so the single-reference check always sees
            // the list as it now stands.
            CheckForSingleReference();
            }

        /// <summary>
        /// Replaces the version combo with the distinct firmware versions the utility returns for
        /// the family, sorted and unselected; a null result leaves the combo unchanged. Unlike the
        /// populate-dependency methods, it does not select a default version.
        /// </summary>
        private void PopulateFirmwareVersionsBasedOnFamily(string selectedFamily)
            {
            var filteredList = referenceFilterUtility.SetFirmwareVersionsBasedOnFamily(selectedFamily);
            if (null != filteredList)
                {
                cmbBoxVersion.Items.Clear();
                //Begin update of list.
                cmbBoxVersion.BeginUpdate();
                foreach (string item in filteredList)
                    {
                    if (!cmbBoxVersion.Items.Contains(item))
                        cmbBoxVersion.Items.Add(item);
                    }
                if (cmbBoxVersion.Items.Count > 0)
                    {
                    SortComboBoxItems(cmbBoxVersion);
                    cmbBoxVersion.SelectedIndex = -1;
                    }
                cmbBoxVersion.EndUpdate();
                }
            }


        /// <summary>
        /// Handles a change in a power combo. A ComboBox sender must have a selected item, and kW
        /// mode maps to 'Power' while any other state maps to 'HP'. It filters again by power
        /// together with the current family, voltage, current and IP choices, then rebuilds
        /// references, current and IP but not the power or version combos, so the user's power pick
        /// stays in place.
        /// </summary>
        private void SetFilterForPower(object sender, EventArgs e)
            {
            CheckIfModifyTopologyCreation(sender);
            string selectedPowerOption = string.Empty;
            ComboBox cmbBox = sender as ComboBox;
            if (rdBtnKW.Checked)
                {
                selectedPowerOption = "Power";
                }
            else
                {
                selectedPowerOption = "HP";
                }

            string selectedCurrent = CheckForSelectionOfCurrent();
            // The first two elements of the voltage array go to the utility in the same order as
            // the voltage and voltage-option arguments of SetFilterForFamily, so the array must
            // hold at least two entries.
            string[] selectedVoltage = CheckForSelectionOfVoltage();
            string selectedFamily = CheckForSelectionOfFamily();
            string selectedIp = CheckForSelectionOfIp();

            // A sender that is not a ComboBox skips the filtering, and only the single-reference
            // check below runs.
            if (null != cmbBox)
                {
                //to handle selection change of HP if selected
               
                var filteredList = referenceFilterUtility.SetReferencesBasedOnPower(selectedFamily, selectedVoltage[0], selectedVoltage[1], cmbBox.SelectedItem.ToString(), selectedPowerOption,  selectedCurrent, selectedIp, "");
                if (null != neraTopologyHmiPresenter)
                    neraTopologyHmiPresenter.SendSetInfoRequest(CREATE_TOPOLOGY_BTN_MANAGEMENT, false);
                if (null != filteredList)
                    {
                    // References are rebuilt before current and IP, matching the order used in
                    // SetFilterForFamily.
                    PopulateReferencesBasedOnFilteredList(filteredList);
                    PopulateCurrentOptionsBasedOnReference(filteredList, selectedCurrent);
                    PopulateIpOptionsBasedOnReference(filteredList, selectedIp);
                    SetReferenceSelection(string.Empty);
                    ManageVisibilityOfReferenceSelectionLabels(false, string.Empty);
                    //Added to handle selection change of HP if selected.
                    UpdateReferenceSelectionBasedOnPower(cmbBox.SelectedItem.ToString(), selectedPowerOption);
                    }
                }
            // Runs whether or not a ComboBox sender or a filtered list was available.
            CheckForSingleReference();
            }


        #endregion
        }
    }

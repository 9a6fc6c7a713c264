/*
 * Filters a catalogue of drive references, read from a binary-serialized
 * FamilyFirmwareReferenceInfoCollection, by family, firmware version, voltage, power or HP and
 * current, and builds the value lists for those filters. LoadReferenceDependancies, or setting the
 * mapping property, comes first. PopulateReferenceDependancies then picks the references for a
 * selection, fills the caller's lists and rebuilds the per-field dictionaries and the HP-to-power
 * map kept in fields. SetReferencesBasedOnPower, Voltage and Current and the two toggle methods
 * read those fields, so they need PopulateReferenceDependancies to have run; SetFilterForFamily,
 * SetReferencesBasedOnFirmware and the firmware-list methods read the mapping itself. An option
 * text other than "SinglePhase"/"ThreePhase", "Power"/"HP" or the empty string leaves a filter's
 * result empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DalvoNo.Services
{
    /// <summary>
    /// Class which holds all the business logic(s) related to filter based on Reference
    /// </summary>
    public class ReferenceFilterUtility
    {
        #region Constants
        /// <summary>
        /// Marker text for a catch-all value. References whose Reference equals it are left out of
        /// the fallback list and of the multi-reference firmware list. A first field value equal to
        /// it opens an empty dependency list. Every firmware list returned here begins with it.
        /// </summary>
        private const string DEFAULT_ALL = "All..";
        #endregion
        #region Members
        /// <summary>
        /// SetFilterForFamily, SetReferencesBasedOnFirmware and both GetFirmWareListForReference
        /// overloads treat a null mapping as empty. PopulateFirmwareVersions and
        /// PopulateReferenceDependancies dereference it directly, so they need it set.
        /// </summary>
        private FamilyFirmwareReferenceInfoCollection _familyfirmWareReferenceInfoMapping;//Complete mapping
        /// <summary>
        /// Each of these five dictionaries maps one value of a field (power, single-phase voltage,
        /// three-phase voltage, HP, current) to the references that carry it. Each
        /// PopulateReferenceDependancies call rebuilds them from its selected references, and the
        /// SetReferencesBasedOn methods read them, so they stay null until that first call.
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> powerDependeciesDict;
        private Dictionary<string, List<ReferenceInfo>> voltageSinglePhaseDependeciesDict;
        private Dictionary<string, List<ReferenceInfo>> voltageThreePhaseDependeciesDict;
        private Dictionary<string, List<ReferenceInfo>> hpDependeciesDict;
        private Dictionary<string, List<ReferenceInfo>> currentDependeciesDict;
        /// <summary>
        /// Maps each HP value to the Power of the first reference seen with that HP. It is rebuilt
        /// together with the dictionaries above and read by both toggle methods.
        /// </summary>
        private Dictionary<string, string> hpKwMappingDict;
        private List<string> firmWareVersions;
        /// <summary>
        /// Set of Reference texts that PopulateReferenceDependancies uses to keep one entry per
        /// reference in its fallback list.
        /// </summary>
        private Dictionary<string, ReferenceInfo> referenceDict;
        #endregion
        #region Properties
        public FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping
        {
            get { return _familyfirmWareReferenceInfoMapping; }
            set { _familyfirmWareReferenceInfoMapping = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Load the Binary file holding the Complete mapping 
        /// </summary>
        /// <param name="binaryFilePath"></param>
        /// <returns></returns>
        public bool LoadReferenceDependancies(string binaryFilePath)
        {
            // Gives true only when the file exists, opens and deserializes to a
            // FamilyFirmwareReferenceInfoCollection. When the file is missing, the mapping loaded
            // before stays as it was.
            bool success = false;
            try
            {
                if (File.Exists(binaryFilePath))
                {
                    // The file is opened read-only with FileShare.Read, so other readers can open
                    // it while it is deserialized.
                    using (Stream stream = File.Open(binaryFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter bformatter = new BinaryFormatter();
                        bformatter.Binder = new CommonDtmShared.BinarySerializerUtility.ModelTypesBinder();
                        // The as cast gives null when the stream holds some other type. That null
                        // replaces any mapping loaded before, and the method then returns false.
                        FamilyFirmWareReferenceInfoMapping = bformatter.Deserialize(stream) as FamilyFirmwareReferenceInfoCollection;
                    }
                    if (FamilyFirmWareReferenceInfoMapping != null)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while opening or deserializing is reported only through the false
                // result. An exception from Deserialize comes before the assignment, so the
                // previous mapping is kept in that case.
                success = false;
            }
            return success;
        }

        public void PopulateFirmwareVersions(ref List<string> firmwareVersionsList)
        {
            // Appends to the caller's list without clearing it, so entries already there are kept.
            // A combined version such as "V1|V2" adds V1 and V2, each only when it is not yet
            // present. A single version is appended without that check, so two entries with "V3"
            // list V3 twice.
            foreach (FamilyFirmWareReferenceInfo famFirmWareRef in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                //Here some version in the fware namespace doc is referenced as Fw_ver_1|Fw_ver_2. This requires to be split based on "|"
                if (famFirmWareRef.FirmWareVersion.Contains("|"))
                {
                    string[] fwVersions = famFirmWareRef.FirmWareVersion.Split('|');
                    for (int idx = 0; idx < fwVersions.Length; idx++)
                    {
                        if (!firmwareVersionsList.Contains(fwVersions[idx]))
                        {
                            firmwareVersionsList.Add(fwVersions[idx]);
                        }
                    }
                }
                else
                {
                    firmwareVersionsList.Add(famFirmWareRef.FirmWareVersion);
                }
            }
        }

        /// <summary>
        /// Method to populate the fields like Family,FW version,Voltage,Power using the binary file
        /// </summary>
        /// <param name="selectedFirmware"></param>
        /// <param name="refInfoList"></param>
        /// <param name="powerList"></param>
        /// <param name="singlevoltageList"></param>
        /// <param name="threevoltageList"></param>
        /// <param name="hpList"></param>
        /// <param name="firmwareList"></param>
        /// <param name="currentList"></param>
        public void PopulateReferenceDependancies(string selectedFirmware,ref List<ReferenceInfo> refInfoList,ref List<string> powerList,ref List<string> singlevoltageList
                                                    , ref List<string> threevoltageList,ref List<string> hpList,ref List<string> firmwareList,ref List<string> currentList)
        {

            // All five dependency dictionaries and hpKwMappingDict are emptied before the rebuild,
            // so values from an earlier selection never mix with the new one. Creating them on
            // first use is what later lets the SetReferencesBasedOn methods and the toggles run.
            if(powerDependeciesDict == null)
            {
                powerDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                powerDependeciesDict.Clear();
            }
            if (voltageSinglePhaseDependeciesDict == null)
            {
                voltageSinglePhaseDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                voltageSinglePhaseDependeciesDict.Clear();
            }
            if (voltageThreePhaseDependeciesDict == null)
            {
                voltageThreePhaseDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                voltageThreePhaseDependeciesDict.Clear();
            }
            if (hpDependeciesDict == null)
            {
                hpDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                hpDependeciesDict.Clear();
            }
            if (currentDependeciesDict == null)
            {
                currentDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                currentDependeciesDict.Clear();
            }
            // The caller's lists are cleared in place, or created when null. Because they are
            // passed by ref, a null list comes back to the caller as the new instance.
            if (powerList == null)
            {
                powerList = new List<string>();
            }
            else
            {
                powerList.Clear();
            }
            if (singlevoltageList == null)
            {
                singlevoltageList = new List<string>();
            }
            else
            {
                singlevoltageList.Clear();
            }
            if (threevoltageList == null)
            {
                threevoltageList = new List<string>();
            }
            else
            {
                threevoltageList.Clear();
            }
            if (hpKwMappingDict == null)
            {
                hpKwMappingDict = new Dictionary<string, string>();
            }
            else
            {
                hpKwMappingDict.Clear();
            }
            if (hpList == null)
            {
                hpList = new List<string>();
            }
            else
            {
                hpList.Clear();
            }
            if (firmwareList == null)
            {
                firmwareList = new List<string>();
            }
            else
            {
                firmwareList.Clear();
            }
            if (currentList == null)
            {
                currentList = new List<string>();
            }
            else
            {
                currentList.Clear();
            }
            if (refInfoList == null)
            {
                refInfoList = new List<ReferenceInfo>();
            }
            else
            {
                refInfoList.Clear();
            }
           
            // firmwareList was just cleared, so it receives every version of the whole mapping,
            // whatever selectedFirmware holds.
            PopulateFirmwareVersions(ref firmwareList);// to pouplate the firmware list based on mapping
           
            foreach (FamilyFirmWareReferenceInfo famFirmWareRef in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                // A new dictionary is made on each pass and never filled inside the loop. So when
                // the mapping has entries, referenceDict ends as an empty dictionary, ready for
                // the fallback below.
                referenceDict = new Dictionary<string, ReferenceInfo>();
                // An entry is taken when its Family equals selectedFirmware. It is also taken when
                // its FirmWareVersion holds several versions and contains selectedFirmware as a
                // substring: with "V1.2|V1.3", both "V1.3" and "V1" match.
                if (famFirmWareRef.Family == selectedFirmware)
                {
                    // AddRange copies the entry's references into the caller's list, so a
                    // reference held by two matching entries appears twice.
                    refInfoList.AddRange(famFirmWareRef.ReferenceInfoCollection);
                }
                else if (famFirmWareRef.FirmWareVersion.Contains("|") && famFirmWareRef.FirmWareVersion.Contains(selectedFirmware))
                {
                    refInfoList.AddRange(famFirmWareRef.ReferenceInfoCollection);
                }
            }
            // When no entry matched, every reference of the mapping is offered instead.
            // DEFAULT_ALL references are skipped, and only the first reference for each Reference
            // text is kept: two entries that both hold reference R yield R once.
            if (refInfoList == null || refInfoList.Count == 0) 
            {
                refInfoList = new List<ReferenceInfo>();
                foreach (FamilyFirmWareReferenceInfo famFirmWareRef in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    foreach (ReferenceInfo refInfo in famFirmWareRef.ReferenceInfoCollection)
                    {
                        if (refInfo.Reference != DEFAULT_ALL && !referenceDict.ContainsKey(refInfo.Reference))
                        {
                            refInfoList.Add(refInfo);
                            referenceDict.Add(refInfo.Reference,refInfo);
                        }
                    }
                }
            }
            // refInfoList is never null here. Its references now feed the dependency dictionaries
            // and the caller's value lists.
            PopulateVolateAndPowerMappingList(refInfoList, ref powerList,ref singlevoltageList,ref threevoltageList,ref hpList,ref currentList);
        }
        /// <summary>
        /// Populate the Dictionaries for each combo list and also the string list.
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="powerList"></param>
        /// <param name="singlePhasevoltageList"></param>
        /// <param name="threePhasevoltageList"></param>
        /// <param name="hpList"></param>
        /// <param name="currentList"></param>
        private void PopulateVolateAndPowerMappingList(List<ReferenceInfo> refInfoList, ref List<string> powerList, ref List<string> singlePhasevoltageList, ref List<string> threePhasevoltageList
                                                       ,ref List<string> hpList,ref List<string> currentList)
        {
            // Relies on PopulateReferenceDependancies having created and emptied the dictionaries.
            // Each field used as a key must be non-null, because Dictionary rejects a null key.
            if (refInfoList != null)
            {
                List<ReferenceInfo> tempList;

                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    #region Power
                    // The first reference with a new value opens that value's list, except that a
                    // DEFAULT_ALL value opens an empty list. Later references with the same value
                    // are appended whatever the value is. So two references with Power "All.."
                    // leave only the second under that key, and two with "5.5" leave both.
                    if (!powerDependeciesDict.ContainsKey(refInfo.Power))
                    {
                        tempList = new List<ReferenceInfo>();
                        if (refInfo.Power != DEFAULT_ALL)
                        {
                            tempList.Add(refInfo);
                        }
                        powerDependeciesDict.Add(refInfo.Power, tempList);
                    }
                    else
                    {
                        tempList = powerDependeciesDict[refInfo.Power];
                        tempList.Add(refInfo);
                    }
                    #endregion
                    #region Single Phase Voltage
                    // Same rule keyed on the single-phase voltage. The three-phase, HP and current
                    // blocks below repeat it for their own fields.
                    if (!voltageSinglePhaseDependeciesDict.ContainsKey(refInfo.SinglePhase))
                    {
                        tempList = new List<ReferenceInfo>();
                        if (refInfo.SinglePhase != DEFAULT_ALL)
                        {
                            tempList.Add(refInfo);
                        }
                        voltageSinglePhaseDependeciesDict.Add(refInfo.SinglePhase, tempList);
                    }
                    else
                    {
                        tempList = voltageSinglePhaseDependeciesDict[refInfo.SinglePhase];
                        tempList.Add(refInfo);
                    }
                    #endregion
                    #region Three Phase Voltage
                    if (!voltageThreePhaseDependeciesDict.ContainsKey(refInfo.ThreePhase))
                    {
                        tempList = new List<ReferenceInfo>();
                        if (refInfo.ThreePhase != DEFAULT_ALL)
                        {
                            tempList.Add(refInfo);
                        }
                        voltageThreePhaseDependeciesDict.Add(refInfo.ThreePhase, tempList);
                    }
                    else
                    {
                        tempList = voltageThreePhaseDependeciesDict[refInfo.ThreePhase];
                        tempList.Add(refInfo);
                    }
                    #endregion
                    #region Hp
                    if (!hpDependeciesDict.ContainsKey(refInfo.HP))
                    {
                        tempList = new List<ReferenceInfo>();
                        if (refInfo.HP != DEFAULT_ALL)
                        {
                            tempList.Add(refInfo);
                        }
                        hpDependeciesDict.Add(refInfo.HP, tempList);
                    }
                    else
                    {
                        tempList = hpDependeciesDict[refInfo.HP];
                        tempList.Add(refInfo);
                    }
                    #endregion
                    #region Current
                    if (!currentDependeciesDict.ContainsKey(refInfo.Current))
                    {
                        tempList = new List<ReferenceInfo>();
                        if (refInfo.Current != DEFAULT_ALL)
                        {
                            tempList.Add(refInfo);
                        }
                        currentDependeciesDict.Add(refInfo.Current, tempList);
                    }
                    else
                    {
                        tempList = currentDependeciesDict[refInfo.Current];
                        tempList.Add(refInfo);
                    }
                    #endregion
                    #region Hp Kw mapping
                    // Only the first Power seen for each HP is kept: HP "10" met with Power "7.5"
                    // and then with "7.4" maps to "7.5".
                    if (!hpKwMappingDict.ContainsKey(refInfo.HP))
                    {
                        hpKwMappingDict.Add(refInfo.HP, refInfo.Power);
                    }
                    #endregion
                }
                #region Populate the list collections
                // Each distinct value, DEFAULT_ALL included, becomes one entry of its combo list.
                // The lists were already cleared by the caller.
                foreach (string power in powerDependeciesDict.Keys)
                {
                    powerList.Add(power);
                }
                foreach (string single in voltageSinglePhaseDependeciesDict.Keys)
                {
                    singlePhasevoltageList.Add(single);
                }
                foreach (string three in voltageThreePhaseDependeciesDict.Keys)
                {
                    threePhasevoltageList.Add(three);
                }
                foreach (string hp in hpDependeciesDict.Keys)
                {
                    hpList.Add(hp);
                }
                foreach (string current in currentDependeciesDict.Keys)
                {
                    currentList.Add(current);
                }
                #endregion
            }
        }

        /// <summary>
        /// Initial populate when user select the "family" from Device Model list view box.
        /// </summary>
        /// <param name="selectedFamily"></param>
        /// <returns></returns>
        public List<ReferenceInfo> SetFilterForFamily(string selectedFamily,string selectedVoltage,string selectedVoltageOption,string selectedPower,string selectedPowerOption,
                                                        string selectedCurrent)
        {
            // Narrows by family, then voltage, then power or HP, then current, each step reading
            // the previous step's list. It works straight from the mapping rather than the
            // dependency dictionaries, so PopulateReferenceDependancies is not needed first.
            List<ReferenceInfo> finalReferenceList = new List<ReferenceInfo>();
            List<ReferenceInfo> familyRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> powerRefList = new List<ReferenceInfo>();
            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo famFWref in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // References of every entry with that family are pooled, so a reference listed
                    // under several firmware versions appears once per entry.
                    if (famFWref.Family == selectedFamily)
                    {
                        familyRefList.AddRange(famFWref.ReferenceInfoCollection);
                    }
                }
            }
            // An empty option keeps the family list unchanged. "SinglePhase" or "ThreePhase" keeps
            // exact voltage matches, with no wildcard for an empty selectedVoltage. A null or
            // other option leaves voltageRefList empty, and so the result is empty.
            if(selectedVoltageOption!=null && selectedVoltageOption==string.Empty)
            {
                voltageRefList = familyRefList;
            }
            else if (selectedVoltageOption == "SinglePhase") // if single phase voltage is selected, filter the reference list based on single phase voltage
            {
                foreach (ReferenceInfo refInfo in familyRefList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        voltageRefList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase") // if three phase voltage is selcted,filter the reference list based on "three phase voltage"
            {
                foreach (ReferenceInfo refInfo in familyRefList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        voltageRefList.Add(refInfo);
                    }
                }
            }
            //we need to filter based on power or hp 
            if(selectedPowerOption != null && selectedPowerOption == string.Empty)
            {
                // With an empty power option the voltage list passes through unchanged. With
                // "Power" or "HP", an empty selectedPower matches every reference: "Power" with ""
                // keeps all, while "Power" with "7.5" keeps only Power "7.5".
                powerRefList = voltageRefList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in voltageRefList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        powerRefList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in voltageRefList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        powerRefList.Add(refInfo);
                    }
                }
            }
            // An empty current returns the power list with no current filter. Otherwise only exact
            // matches are kept, and a null current keeps only references whose Current is null.
            if(selectedCurrent != null && selectedCurrent == string.Empty)
            {
                return powerRefList;
            }
            foreach (ReferenceInfo refInfo in powerRefList)
            {
                if (refInfo.Current == selectedCurrent)
                {
                    finalReferenceList.Add(refInfo);
                }
            }
            return finalReferenceList;
        }

        /// <summary>
        /// Get the set of references based on select power or hp
        /// </summary>
        /// <param name="selectedFamily"></param>
        /// <param name="selectedVoltage"></param>
        /// <param name="selectedVoltageOption"></param>
        /// <param name="selectedPower"></param>
        /// <param name="selectedPowerOption"></param>
        /// <param name="selectedCurrent"></param>
        /// <returns></returns>
        public List<ReferenceInfo> SetReferencesBasedOnPower(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption,
                                                        string selectedCurrent)
        {
            // Starts from the powerDependeciesDict or hpDependeciesDict list for selectedPower, so
            // PopulateReferenceDependancies must have run. It then filters by family, current and
            // voltage, where an empty family or current matches every reference.
            List<ReferenceInfo> powercurrentRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> finalReferenceList = new List<ReferenceInfo>();
            List<ReferenceInfo> finalRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> PowerRefList = new List<ReferenceInfo>();
            // A power option other than "Power" or "HP", including the empty one, leaves the start
            // list empty and the result empty. So does a value missing from the dictionary. A null
            // selectedPower with a known option throws in ContainsKey.
            if (selectedPowerOption =="Power" && powerDependeciesDict.ContainsKey(selectedPower))
            {
                PowerRefList = powerDependeciesDict[selectedPower];
            }
            else if (selectedPowerOption == "HP" && hpDependeciesDict.ContainsKey(selectedPower))
            {
                PowerRefList = hpDependeciesDict[selectedPower];
            }
            if (PowerRefList != null)
            {
                foreach (ReferenceInfo refInfo in PowerRefList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        powercurrentRefList.Add(refInfo);
                    }
                }
            }
            // Current is tested after family, on the family-filtered list.
            foreach (ReferenceInfo refInfo in powercurrentRefList)
            {
                if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                {
                    finalRefList.Add(refInfo);
                }
            }
            // An empty voltage option returns with no voltage filter. The phase options need an
            // exact voltage match. A null or other option returns an empty list.
            if(selectedVoltageOption == string.Empty)
            {
                return finalRefList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in finalRefList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        finalReferenceList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in finalRefList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        finalReferenceList.Add(refInfo);
                    }
                }
            }
            return finalReferenceList;
        }
        /// <summary>
        /// Filter based on firmware version
        /// </summary>
        /// <param name="selectedFamily"></param>
        /// <param name="selectedFwVersion"></param>
        /// <param name="selectedVoltage"></param>
        /// <param name="selectedVoltageOption"></param>
        /// <param name="selectedPower"></param>
        /// <param name="selectedPowerOption"></param>
        /// <param name="selectedCurrent"></param>
        /// <returns></returns>
        public List<ReferenceInfo> SetReferencesBasedOnFirmware(string selectedFamily, string selectedFwVersion, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption,
                                                        string selectedCurrent)
        {
            // Works from the mapping rather than the dependency dictionaries. It filters by
            // firmware, then family, current, voltage and power, where an empty family, current,
            // voltage or power value matches every reference.
            List<ReferenceInfo> fwRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> familyRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> currentRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> finalRefList = new List<ReferenceInfo>();
            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo famFWref in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // A version matches exactly, or as one whole part of a combined version: "V1"
                    // matches "V1|V2" but not "V10|V2".
                    if (famFWref.FirmWareVersion == selectedFwVersion)
                    {
                        fwRefList.AddRange(famFWref.ReferenceInfoCollection);
                    }
                    else if (famFWref.FirmWareVersion.Contains("|") && Array.IndexOf(famFWref.FirmWareVersion.Split('|'), selectedFwVersion) >= 0)
                    {
                        fwRefList.AddRange(famFWref.ReferenceInfoCollection);
                    }
                }
            }
            // Each later step runs only on a non-empty list, so an empty step carries an empty
            // result through to the end.
            if (fwRefList != null && fwRefList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in fwRefList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        familyRefList.Add(refInfo);
                    }
                }
            }
            if (familyRefList != null && familyRefList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in familyRefList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        currentRefList.Add(refInfo);
                    }
                }
            }

            if(currentRefList.Count > 0)
            {
                // An empty voltage option goes through the single-phase test. With option "" and
                // voltage "230", only references with SinglePhase "230" remain; with both empty,
                // all remain. The ThreePhase branch is reached only with the "ThreePhase" option.
                if (selectedVoltageOption == "SinglePhase" || selectedVoltageOption == string.Empty)
                {
                    foreach (ReferenceInfo refInfo in currentRefList)
                    {
                        if (refInfo.SinglePhase == selectedVoltage || selectedVoltage == string.Empty)
                        {
                            voltageRefList.Add(refInfo);
                        }
                    }
                }
                else if (selectedVoltageOption == "ThreePhase" || selectedVoltageOption == string.Empty)
                {
                    foreach (ReferenceInfo refInfo in currentRefList)
                    {
                        if (refInfo.ThreePhase == selectedVoltage || selectedVoltage == string.Empty)
                        {
                            voltageRefList.Add(refInfo);
                        }
                    }
                }
            }
            
            if(voltageRefList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in voltageRefList)
                {
                    // The three power tests depend on different option texts, so each reference is
                    // added at most once. An option outside "", "HP" and "Power" gives an empty
                    // result.
                    if(selectedPowerOption == string.Empty)
                    {
                        finalRefList.Add(refInfo);
                    }
                    if(selectedPowerOption == "HP")
                    {
                        if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                        {
                            finalRefList.Add(refInfo);
                        }
                    }
                    if(selectedPowerOption == "Power")
                    {
                        if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                        {
                            finalRefList.Add(refInfo);
                        }
                    }
                }
            }
            return finalRefList;
        }
        public List<ReferenceInfo> SetReferencesBasedOnVoltage(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption,
                                                        string selectedCurrent)
        {
            // Follows SetReferencesBasedOnPower with the roles swapped. It starts from the single-
            // or three-phase dependency list for selectedVoltage, filters by family and current
            // (empty matches all), and then by power or HP.
            List<ReferenceInfo> finalRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltagecurrentRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> finalReferenceList = new List<ReferenceInfo>();
            // A null voltage with a phase option throws in ContainsKey. An unknown option or
            // voltage gives an empty result.
            if (selectedVoltageOption == "SinglePhase" && voltageSinglePhaseDependeciesDict.ContainsKey(selectedVoltage))
            {
                voltageRefList = voltageSinglePhaseDependeciesDict[selectedVoltage];
            }
            else if (selectedVoltageOption == "ThreePhase" && voltageThreePhaseDependeciesDict.ContainsKey(selectedVoltage))
            {
                voltageRefList = voltageThreePhaseDependeciesDict[selectedVoltage];
            }
            if (voltageRefList != null)
            {
                foreach (ReferenceInfo refInfo in voltageRefList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        voltagecurrentRefList.Add(refInfo);
                    }
                }
            }
            foreach (ReferenceInfo refInfo in voltagecurrentRefList)
            {
                if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                {
                    finalRefList.Add(refInfo);
                }
            }
            // An empty power option returns the family-and-current list. "Power" or "HP" keeps
            // matching references, and an empty selectedPower keeps them all. A null or other
            // option returns an empty list.
            if (selectedPowerOption == string.Empty)
            {
                return finalRefList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in finalRefList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        finalReferenceList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in finalRefList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        finalReferenceList.Add(refInfo);
                    }
                }
            }
            return finalReferenceList;
        }
        public List<ReferenceInfo> SetReferencesBasedOnCurrent(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption,
                                                        string selectedCurrent)
        {
            // Starts from currentDependeciesDict for selectedCurrent, so
            // PopulateReferenceDependancies must have run and selectedCurrent must be non-null. An
            // unknown current gives an empty result.
            List<ReferenceInfo> finalReferenceList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltagecurrentRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> currentRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> finalRefList = new List<ReferenceInfo>();
            if (currentDependeciesDict.ContainsKey(selectedCurrent))
            {
                currentRefList = currentDependeciesDict[selectedCurrent];
            }
            if (currentRefList != null)
            {
                foreach (ReferenceInfo refInfo in currentRefList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        voltagecurrentRefList.Add(refInfo);
                    }
                }
            }
            // Here current gives the start list, and power is applied before voltage. With an
            // empty power option, finalRefList becomes the same list object as the family-filtered
            // list.
            if (selectedPowerOption == string.Empty)
            {
                finalRefList =  voltagecurrentRefList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in voltagecurrentRefList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        finalRefList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in voltagecurrentRefList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        finalRefList.Add(refInfo);
                    }
                }
            }
            // Either phase option needs an exact voltage match. An empty option returns the
            // power-filtered list, and any other option, null included, returns an empty list.
            if (selectedVoltageOption == string.Empty)
            {
                return finalRefList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in finalRefList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        finalReferenceList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in finalRefList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        finalReferenceList.Add(refInfo);
                    }
                }
            }
            return finalReferenceList;
        }
        /// <summary>
        /// Get the firmware list for the selected reference
        /// </summary>
        /// <param name="refInfo"></param>
        /// <returns></returns>
        public List<string> GetFirmWareListForReference(ReferenceInfo refInfo)
        {
            // Returns DEFAULT_ALL followed by the versions of each mapping entry whose references
            // contain refInfo. Versions are not deduplicated, so two entries that both have "V2"
            // list it twice.
            List<string> firmWareVer = new List<string>();
            
            if (!firmWareVer.Contains(DEFAULT_ALL))
            {
                firmWareVer.Add(DEFAULT_ALL);
            }
            // With a null mapping the list holds only DEFAULT_ALL.
            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo famFWRef in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // List.Contains compares with ReferenceInfo's Equals, and the test runs per
                    // entry, so versions come from every family entry that lists the reference.
                    if (famFWRef.ReferenceInfoCollection.Contains(refInfo))
                    {
                        // A combined version such as "V1|V2" is split, and each part is listed.
                        if (famFWRef.FirmWareVersion.Contains("|"))
                        {
                            string[] multipleFwVers = famFWRef.FirmWareVersion.Split('|');
                            for (int idx = 0; idx < multipleFwVers.Length; idx++)
                            {
                                firmWareVer.Add(multipleFwVers[idx]);
                            }
                        }
                        else
                        {
                            firmWareVer.Add(famFWRef.FirmWareVersion);
                        }
                    }
                }
            }
            return firmWareVer;
        }
        /// <summary>
        /// Method,accepting KW,returns HP
        /// </summary>
        /// <param name="selectedPowerUnit"></param>
        /// <returns></returns>
        public string TogglekWtoHp(string selectedPowerUnit)
        {
            // Scans the whole HP-to-power map without stopping, so when several HP values share
            // one power, the one enumerated last is returned. No match gives an empty string. The
            // map is filled by PopulateReferenceDependancies and is null before its first call.
            string hpValue = string.Empty;
            foreach (KeyValuePair<string, string> mapping in hpKwMappingDict)
            {
                if (mapping.Value == selectedPowerUnit)
                {
                    hpValue = mapping.Key;
                }
            }
            return hpValue;
        }
        /// <summary>
        /// Method, Accepting hp, returns KW
        /// </summary>
        /// <param name="selectedPowerUnit"></param>
        /// <returns></returns>
        public string ToggleHPtokW(string selectedPowerUnit)
        {
            // Direct lookup in the HP-to-power map. An unknown HP gives an empty string, and a
            // null one throws in ContainsKey.
            string kwValue = string.Empty;
            if (hpKwMappingDict.ContainsKey(selectedPowerUnit))
            {
                kwValue = hpKwMappingDict[selectedPowerUnit];
            }
            return kwValue;
        }
        /// <summary>
        /// Get the firmware list for the selected references
        /// </summary>
        /// <param name="listReferenceInfo"></param>
        /// <returns></returns>
        public List<string> GetFirmWareListForReference(List<ReferenceInfo> listReferenceInfo)
        {
            // Works like the single-reference overload but for many references. DEFAULT_ALL comes
            // first, then each version of any entry holding one of them, each version added only
            // once; DEFAULT_ALL references are skipped.
            List<string> firmWareVer = new List<string>();
            if (!firmWareVer.Contains(DEFAULT_ALL))
            {
                firmWareVer.Add(DEFAULT_ALL);
            }
            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo famFWRef in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    foreach (ReferenceInfo refInfo in listReferenceInfo)
                    {
                        if (refInfo.Reference != DEFAULT_ALL)
                        {
                            if (famFWRef.ReferenceInfoCollection.Contains(refInfo))
                            {
                                if (famFWRef.FirmWareVersion.Contains("|"))
                                {
                                    string[] multipleFwVers = famFWRef.FirmWareVersion.Split('|');
                                    for (int idx = 0; idx < multipleFwVers.Length; idx++)
                                    {
                                        // The duplicate check keeps the list distinct: an entry
                                        // holding R1 and R2 with version "V1|V2", asked for both
                                        // references, adds V1 and V2 once each.
                                        if (!firmWareVer.Contains(multipleFwVers[idx]))
                                        {
                                            firmWareVer.Add(multipleFwVers[idx]);
                                        }
                                    }
                                }
                                else if (!firmWareVer.Contains(famFWRef.FirmWareVersion))
                                {
                                    firmWareVer.Add(famFWRef.FirmWareVersion);
                                }
                            }
                        }
                    }
                }
            }
            return firmWareVer;
        }
        #endregion
    }
}

/*
 * Loads a serialized collection of family/firmware/reference entries from a binary file and builds
 * lookup tables from it. The lookups key references by power, horsepower, single-phase voltage,
 * three-phase voltage, interrupt rating and IP version. The expected order is to load the file or
 * set FamilyFirmWareReferenceInfoMapping, then call PopulateReferenceDependancies, which creates
 * the shared dictionaries that every SetReferencesBasedOn* (except firmware) and Toggle* method
 * reads. Each SetReferencesBasedOn* method starts from one selection, taken from a lookup
 * dictionary or from the loaded entries, and then narrows the result by the other selections in
 * turn. An empty string usually means "no filter" for a selection, and DEFAULT_ALL marks
 * placeholder entries that are kept out of most lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;

namespace MiviRia.TopologyPanel
{
    /// <summary>
    /// This is the core class which maintains and populates data for filtering references.
    /// </summary>
    public class ReferenceFilterUtility
    {
        /// <summary>
        /// Entry that stands for all values of a filter
        /// </summary>
        private const string DEFAULT_ALL = "All..";

        /// <summary>
        /// Contains all FamilyFirmWareReferenceInfo mapping loaded from Binary file
        /// </summary>
        private FamilyFirmwareReferenceInfoCollection _familyfirmWareReferenceInfoMapping;

        /// <summary>
        /// Key = Power Value, Value = Matching Reference List
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> powerDependeciesDict;

        /// <summary>
        /// Key = Single Phase Value, Value = Matching Referene List
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> voltageSinglePhaseDependeciesDict;

        /// <summary>
        /// Key = Three Phase Value, Value = Matching Referene List
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> voltageThreePhaseDependeciesDict;

        /// <summary>
        /// Key = Power Value (HP), Value = Matching Reference List
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> hpDependeciesDict;

        /// <summary>
        ///Key = highest interrupt-rating Value, Value = Matching Reference List
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> currentDependeciesDict;

        /// <summary>
        /// Key = IP Version, Value Matching Reference List
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> ipDependeciesDict;

        /// <summary>
        /// Key = Hp, Value = Kw
        /// </summary>
        private Dictionary<string, string> hpKwMappingDict;

        /// <summary>
        /// Key = Kw for 690V, Value = Hp
        /// </summary>
        private Dictionary<string, string> hpKwMapping690Dict;

        /// <summary>
        /// List of Unique FirmwareVersions
        /// </summary>
        private List<string> firmWareVersions;

        /// <summary>
        /// List of Firmware versions for a family
        /// </summary>
        private Dictionary<string, List<string>> firmwareDependeciesDict;

        /// <summary>
        /// Unique Reference List
        /// </summary>
        private Dictionary<string, ReferenceInfo> referenceDict;

        /// <summary>
        /// Gets or Sets FamilyFirmwareInfo read from binary file
        /// </summary>
        public FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping
        {
            get { return _familyfirmWareReferenceInfoMapping; }
            // Replacing the mapping does not rebuild any dictionary; the lookups keep describing
            // the data seen by the last PopulateReferenceDependancies call until it runs again.
            set { _familyfirmWareReferenceInfoMapping = value; }
        }

        /// <summary>
        /// Loads reference dependency data from Binary file
        /// </summary>
        /// <param name="binaryFilePath">Binary file path</param>
        public bool LoadReferenceDependancies(string binaryFilePath)
        {
            // Stays false unless the file exists and deserialization yields an object of the
            // expected collection type, so callers can treat false as "mapping not usable".
            bool loadStatus = false;
            try
            {
                // A missing file returns false without throwing and leaves the current mapping as
                // it was.
                if (File.Exists(binaryFilePath))
                {
                    // Opened read-only with FileShare.Read, so other readers may hold the file at
                    // the same time; the using block disposes the stream before the result is
                    // checked.
                    using (Stream stream = File.Open(binaryFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // The binder is set before Deserialize is called, so type resolution for
                        // the payload goes through ModelTypesBinder; which types it accepts is
                        // decided by that class.
                        binaryFormatter.Binder = new CommonDtmShared.BinarySerializerUtility.ModelTypesBinder();
                        // The "as" cast turns a payload of any other type into null, and that null
                        // is still assigned, so it replaces a mapping that was loaded earlier.
                        FamilyFirmWareReferenceInfoMapping = binaryFormatter.Deserialize(stream) as FamilyFirmwareReferenceInfoCollection;
                    }
                    // The null check runs after the assignment, so a wrong-typed payload yields
                    // false and also leaves the property null.
                    if (FamilyFirmWareReferenceInfoMapping != null)
                    {
                        loadStatus = true;
                    }
                }
            }            
            catch (Exception ex)
            {
                // Any failure from opening, reading, binding or deserializing is reduced to its
                // message on the trace output and reported as false. If Deserialize throws, the
                // assignment never happens and the previous mapping remains.
                Trace.WriteLine("Error in LoadReferenceDependencies. Error=" + ex.Message);
                loadStatus = false;
            }
            return loadStatus;
        }

        /// <summary>
        /// Populates list firmware versions available in Binary file
        /// </summary>
        /// <param name="firmwareVersionsList">List of Firmware versions</param>
        public void PopulateFirmwareVersions(ref List<string> firmwareVersionsList)
        {
            // Needs both the loaded mapping and firmwareDependeciesDict to be non-null; the
            // dictionary is created only in PopulateReferenceDependancies, so calling this first
            // throws a NullReferenceException. The dictionary is not cleared here, which is why
            // repeated calls do not duplicate entries.
            foreach (FamilyFirmWareReferenceInfo familyFirmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                // Per-family version lists are keyed by the entry's Family. A family listed in
                // several entries shares one list that gathers the versions of all of them.
                if (!firmwareDependeciesDict.ContainsKey(familyFirmWareRefInfo.Family))
                {
                    firmwareDependeciesDict.Add(familyFirmWareRefInfo.Family, new List<string>());
                }

                // A FirmWareVersion holding '|' is a joined list of versions; each piece is
                // handled as its own version.
                if (familyFirmWareRefInfo.FirmWareVersion.Contains("|"))
                {
                    // For example "1.0|1.1" splits into "1.0" and "1.1". An entry (F1, "1.0|1.1")
                    // followed by (F2, "1.1") gives the caller's list [1.0, 1.1], with F1 -> [1.0,
                    // 1.1] and F2 -> [1.1].
                    string[] firmWareVersions = familyFirmWareRefInfo.FirmWareVersion.Split(new char[] { '|' });
                    for (int index = 0; index < firmWareVersions.Length; index++)
                    {
                        // The List.Contains checks keep both lists free of duplicates and in
                        // first-seen order. Versions already in the caller's list before the call
                        // are kept, and new ones are appended after them.
                        if (!firmwareVersionsList.Contains(firmWareVersions[index]))
                        {
                            firmwareVersionsList.Add(firmWareVersions[index]);
                        }
                        if (!firmwareDependeciesDict[familyFirmWareRefInfo.Family].Contains((firmWareVersions[index])))
                        {
                            firmwareDependeciesDict[familyFirmWareRefInfo.Family].Add(firmWareVersions[index]);
                        }
                    }
                }
                else
                {
                    // A plain version string goes in unchanged, under the same no-duplicate rule
                    // as the split pieces.
                    if (!firmwareVersionsList.Contains(familyFirmWareRefInfo.FirmWareVersion))
                    {
                        firmwareVersionsList.Add(familyFirmWareRefInfo.FirmWareVersion);
                    }
                    if (!firmwareDependeciesDict[familyFirmWareRefInfo.Family].Contains((familyFirmWareRefInfo.FirmWareVersion)))
                    {
                        firmwareDependeciesDict[familyFirmWareRefInfo.Family].Add(familyFirmWareRefInfo.FirmWareVersion);
                    }
                }
            }
        }

        /// <summary>
        /// This method populates all dependancies for each selection
        /// </summary>
        /// <param name="selectedFirmware">selected Firmware version</param>
        /// <param name="refInfoList">refenence Info list</param>
        /// <param name="powerList">power List</param>
        /// <param name="singlevoltageList">single voltage list</param>
        /// <param name="threevoltageList">three voltage list</param>
        /// <param name="firmwareList">firmware list</param>
        public void PopulateReferenceDependancies(string selectedFirmware, ref List<ReferenceInfo> refInfoList, ref List<string> powerList, ref List<string> singlevoltageList, ref List<string> threevoltageList, ref List<string> hpList,ref List<string> firmwareList,ref List<string> currentList, ref List<string> ipList)
        {
            // Each shared dictionary is created on the first call and cleared on later ones. Keys
            // from an earlier selection therefore never survive into the lookups used by the
            // SetReferencesBasedOn* and Toggle* methods.
            if (powerDependeciesDict == null)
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
            // The caller's lists are emptied in place when they exist, so every other holder of
            // the same list object also sees them emptied before they are refilled.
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
            // Both hp/kW maps are rebuilt from scratch; the Toggle* conversions depend on them and
            // give empty strings until the mapping step below has filled them.
            if (hpKwMappingDict == null)
            {
                hpKwMappingDict = new Dictionary<string, string>();
            }
            else
            {
                hpKwMappingDict.Clear();
            }
            if (hpKwMapping690Dict == null)
            {
                hpKwMapping690Dict = new Dictionary<string, string>();
            }
            else
            {
                hpKwMapping690Dict.Clear();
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
            // Clearing here, just before PopulateFirmwareVersions refills it, keeps the per-family
            // version lists in step with the current mapping.
            if (firmwareDependeciesDict == null)
            {
                firmwareDependeciesDict = new Dictionary<string, List<string>>();
            }
            else
            {
                firmwareDependeciesDict.Clear();
            }

            if (currentList == null)
            {
                currentList = new List<string>();
            }
            else
            {
                currentList.Clear();
            }

            if (ipList == null)
            {
                ipList = new List<string>();
            }
            else
            {
                ipList.Clear();
            }

            if (ipDependeciesDict == null)
            {
                ipDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                ipDependeciesDict.Clear();
            }

            // refInfoList is emptied now; it is filled below from the matching entries, and the IP
            // and voltage/power tables are built from it.
            if (refInfoList == null)
            {
                refInfoList = new List<ReferenceInfo>();
            }
            else
            {
                refInfoList.Clear();
            }
            // A fresh local list receives every distinct version in the mapping. It is used as the
            // fallback when selectedFirmware is not a family key.
            List<string> firmWareVersionsList = new List<string>();
            PopulateFirmwareVersions(ref firmWareVersionsList);

            // The parameter is looked up as a family name. On a hit the caller's firmwareList
            // becomes the dictionary's own list object, so later changes through either reference
            // show in both.
            if (firmwareDependeciesDict.ContainsKey(selectedFirmware))
            {
                firmwareList = firmwareDependeciesDict[selectedFirmware];
            }
            else
            {
                firmwareList = firmWareVersionsList;
            }

            // Requires a loaded mapping; a null FamilyFirmWareReferenceInfoMapping throws here,
            // and earlier inside PopulateFirmwareVersions.
            foreach (FamilyFirmWareReferenceInfo familyFirmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                // A new empty dictionary is assigned on every pass. After the loop referenceDict
                // is therefore empty, ready to serve as the duplicate guard of the fallback below.
                referenceDict = new Dictionary<string, ReferenceInfo>();

                // A family-name match adds the entry's references without any check for duplicates
                // or for DEFAULT_ALL placeholders.
                if (familyFirmWareRefInfo.Family == selectedFirmware)
                {
                    refInfoList.AddRange(familyFirmWareRefInfo.ReferenceInfoCollection);
                }
                else if (familyFirmWareRefInfo.FirmWareVersion.Contains("|") && familyFirmWareRefInfo.FirmWareVersion.Contains(selectedFirmware))
                {
                    // Only entries with a joined version list reach this test. It searches the
                    // joined text with string Contains instead of splitting on '|', and it can add
                    // references already added by a family match from another entry.
                    refInfoList.AddRange(familyFirmWareRefInfo.ReferenceInfoCollection);
                }
            }

            // When no entry matched, the method falls back to every reference in the mapping.
            // refInfoList is then a new object, so a caller relying on its own list instance must
            // take the value returned through the ref parameter.
            if (refInfoList == null || refInfoList.Count==0)
            {
                refInfoList = new List<ReferenceInfo>();
                foreach (FamilyFirmWareReferenceInfo familyFirmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    foreach (ReferenceInfo refInfo in familyFirmWareRefInfo.ReferenceInfoCollection)
                    {
                        // Placeholder references and repeats are skipped; the first entry carrying
                        // a given Reference text wins. References "A", "All..", "A", "B" in that
                        // order give [A, B].
                        if (refInfo.Reference != DEFAULT_ALL && !referenceDict.ContainsKey(refInfo.Reference))
                        {
                            refInfoList.Add(refInfo);
                            referenceDict.Add(refInfo.Reference, refInfo);
                        }
                    }
                }
            }
        
            // Both builders read the final refInfoList. The resulting dictionaries hold lists of
            // those same ReferenceInfo objects, and the value lists returned to the caller are
            // their keys.
            PopulateIpList(refInfoList,ref ipList);
            PopulateVolateAndPowerMappingList(refInfoList, ref powerList, ref singlevoltageList, ref threevoltageList, ref hpList, ref currentList);
        }

        /// <summary>
        /// Groups references by IP version into ipDependeciesDict and appends each distinct IP to
        /// ipList; ipDependeciesDict must already exist, as PopulateReferenceDependancies ensures.
        /// </summary>
        private void PopulateIpList(List<ReferenceInfo> refInfoList,ref List<string> ipList)
        {
            // A null list leaves both the dictionary and ipList unchanged.
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    // References with a null or empty IP are left out, so "" never becomes a key.
                    // SetReferencesBasedOnIp with an empty selectedIp therefore returns an empty
                    // list.
                    if(!string.IsNullOrEmpty(refInfo.IP))
                    {
                        if (!ipDependeciesDict.ContainsKey(refInfo.IP))
                        {
                            List<ReferenceInfo> ipRefInfoList = new List<ReferenceInfo>();
                            // Only the reference that creates a key is tested against DEFAULT_ALL.
                            // Later references with the same IP are appended without that test, so
                            // the "All.." key's list lacks only the first such reference.
                            if(refInfo.IP != DEFAULT_ALL)
                            ipRefInfoList.Add(refInfo);

                            ipDependeciesDict.Add(refInfo.IP, ipRefInfoList);
                        }
                        else
                        {
                            List<ReferenceInfo> ipRefInfoList = ipDependeciesDict[refInfo.IP];
                            // The list stored in the dictionary is modified in place, so no
                            // reassignment is needed.
                            ipRefInfoList.Add(refInfo);
                        }
                    }            
                }
                // ipList gets one item per distinct IP, in the dictionary's enumeration order,
                // with no sorting applied here.
                foreach (string ip in ipDependeciesDict.Keys)
                {
                    ipList.Add(ip);
                }
            }
        }

        /// <summary>
        /// Builds the power, HP, single-phase, three-phase and interrupt-rating lookups and the two
        /// hp/kW conversion maps in one pass over refInfoList, then copies each lookup's keys into
        /// the matching caller list.
        /// </summary>
        private void PopulateVolateAndPowerMappingList(List<ReferenceInfo> refInfoList, ref List<string> powerList, ref List<string> singlePhasevoltageList, ref List<string> threePhasevoltageList, ref List<string> hpList,ref List<string> currentList)
        {
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    // Unlike the IP builder there is no empty-value skip: an empty Power becomes a
                    // key like any other. Power, SinglePhase, ThreePhase, HP and Current must be
                    // non-null, because Dictionary.ContainsKey throws on a null key.
                    if (!powerDependeciesDict.ContainsKey(refInfo.Power))
                    {
                        List<ReferenceInfo> singlePowerRefInfoList = new List<ReferenceInfo>();
                        // As with IP, the DEFAULT_ALL test applies only to the reference that
                        // creates the key; this pattern repeats for each lookup below.
                        if (refInfo.Power != DEFAULT_ALL)
                        singlePowerRefInfoList.Add(refInfo);

                        powerDependeciesDict.Add(refInfo.Power, singlePowerRefInfoList);
                    }
                    else
                    {
                        List<ReferenceInfo> singlePowerRefInfoList = powerDependeciesDict[refInfo.Power];
                        singlePowerRefInfoList.Add(refInfo);
                    }

                    // Single-phase grouping uses the SinglePhase text exactly as stored;
                    // SetReferencesBasedOnVoltage looks up these same strings.
                    if (!voltageSinglePhaseDependeciesDict.ContainsKey(refInfo.SinglePhase))
                    {
                        List<ReferenceInfo> voltageSinglePhaseRefInfoList = new List<ReferenceInfo>();
                        if (refInfo.SinglePhase != DEFAULT_ALL)
                        voltageSinglePhaseRefInfoList.Add(refInfo);

                        voltageSinglePhaseDependeciesDict.Add(refInfo.SinglePhase, voltageSinglePhaseRefInfoList);
                    }
                    else
                    {
                        List<ReferenceInfo> voltageSinglePhaseRefInfoList = voltageSinglePhaseDependeciesDict[refInfo.SinglePhase];
                        voltageSinglePhaseRefInfoList.Add(refInfo);
                    }

                    // Three-phase values are grouped the same way and also drive the 690 V branch
                    // of the hp/kW mapping below.
                    if (!voltageThreePhaseDependeciesDict.ContainsKey(refInfo.ThreePhase))
                    {
                        List<ReferenceInfo> voltageThreePhaseRefInfoList = new List<ReferenceInfo>();
                        if (refInfo.ThreePhase != DEFAULT_ALL)
                            voltageThreePhaseRefInfoList.Add(refInfo);

                        voltageThreePhaseDependeciesDict.Add(refInfo.ThreePhase, voltageThreePhaseRefInfoList);
                    }
                    else
                    {
                        List<ReferenceInfo> voltageThreePhaseRefInfoList = voltageThreePhaseDependeciesDict[refInfo.ThreePhase];
                        voltageThreePhaseRefInfoList.Add(refInfo);
                    }

                    // HP values form their own lookup, which SetReferencesBasedOnPower uses when
                    // the power option is "HP".
                    if (!hpDependeciesDict.ContainsKey(refInfo.HP))
                    {
                        List<ReferenceInfo> hpRefInfoList = new List<ReferenceInfo>();
                        if (refInfo.HP != DEFAULT_ALL)
                            hpRefInfoList.Add(refInfo);

                        hpDependeciesDict.Add(refInfo.HP, hpRefInfoList);
                    }
                    else
                    {
                        List<ReferenceInfo> hpRefInfoList = hpDependeciesDict[refInfo.HP];
                        hpRefInfoList.Add(refInfo);
                    }

                     // Interrupt ratings are stored under the Current property;
                     // SetReferencesBasedOnCurrent reads this dictionary.
                     if (!currentDependeciesDict.ContainsKey(refInfo.Current))
                    {
                        List<ReferenceInfo> currentRefInfoList = new List<ReferenceInfo>();
                        if (refInfo.Current != DEFAULT_ALL)
                            currentRefInfoList.Add(refInfo);

                        currentDependeciesDict.Add(refInfo.Current, currentRefInfoList);
                    }
                    else
                    {
                        List<ReferenceInfo> currentRefInfoList = currentDependeciesDict[refInfo.Current];
                        currentRefInfoList.Add(refInfo);
                    }

                    // References rated "500...690V" go into a kW-to-HP map keyed by Power, while
                    // all others go into an HP-to-kW map keyed by HP; in both maps the first
                    // reference seen for a key wins. A 690 V reference whose kW is already mapped
                    // fails the first test and falls to the general map. For example (Power
                    // "0.75", HP "1", "380...480V") adds hpKwMappingDict["1"] = "0.75".
                    if (!hpKwMapping690Dict.ContainsKey(refInfo.Power) && refInfo.ThreePhase.Equals("500...690V"))
                        hpKwMapping690Dict.Add(refInfo.Power, refInfo.HP);
                    else if (!hpKwMappingDict.ContainsKey(refInfo.HP))
                        hpKwMappingDict.Add(refInfo.HP, refInfo.Power);
                }

                // Each caller list receives the distinct keys of its lookup, including any empty
                // or "All.." value that appeared in the data.
                foreach (string power in powerDependeciesDict.Keys)
                {
                    powerList.Add(power);
                }
                foreach (string singlePhase in voltageSinglePhaseDependeciesDict.Keys)
                {
                    singlePhasevoltageList.Add(singlePhase);
                }
                foreach (string threephase in voltageThreePhaseDependeciesDict.Keys)
                {
                    threePhasevoltageList.Add(threephase);
                }
                foreach (string hp in hpDependeciesDict.Keys)
                {
                    hpList.Add(hp);
                }
                foreach (string current in currentDependeciesDict.Keys)
                {
                    currentList.Add(current);
                }
            }
        }

        /// <summary>
        /// Filters Reference List based on Family
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <param name="selectedVoltage">selected voltage</param>
        /// <param name="selectedVoltageOption">Single or three phase voltage option</param>
        /// <param name="selectedPower">Selected powerkw value</param>
        /// <param name="selectedPowerOption">power or hp value</param>
        /// <param name="selectedCurrent">interrupt value</param>
        /// <param name="selectedIP">versions</param>
        /// <returns>Returns dependant Filtered Reference List</returns>
        public List<ReferenceInfo> SetFilterForFamily(string selectedFamily,string selectedVoltage,string selectedVoltageOption,string selectedPower,string selectedPowerOption,string selectedCurrent,string selectedIP)
        {
            // Filters the loaded entries in a fixed order: family, voltage, power, interrupt
            // rating, then IP. It reads only the mapping, so it works before
            // PopulateReferenceDependancies has run.
            List<ReferenceInfo> filteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> firmWareFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> powerFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> currentFilteredList = new List<ReferenceInfo>();

            // With no mapping loaded every stage sees an empty list and an empty list is returned.
            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo familyFirhmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // The match uses the entry's Family rather than ReferenceInfo.Family, and an
                    // empty selectedFamily matches nothing here.
                    if (familyFirhmWareRefInfo.Family == selectedFamily)
                    {
                        firmWareFilteredList.AddRange(familyFirhmWareRefInfo.ReferenceInfoCollection);
                    }
                }
            }

            // An empty option passes every reference through. "SinglePhase" and "ThreePhase"
            // filter on the chosen property, and any other value, null included, leaves the list
            // empty, so the final result is empty.
            if (selectedVoltageOption != null &&  selectedVoltageOption == string.Empty)
            {
                // The list is shared rather than copied; this is harmless because later stages
                // only read it and build new lists.
                voltageFilteredList = firmWareFilteredList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo singleRefInfo in firmWareFilteredList)
                {
                    // Exact comparison: unlike the power stage, an empty selectedVoltage is not a
                    // wildcard and matches only references whose value is itself empty.
                    if (singleRefInfo.SinglePhase == selectedVoltage)
                    {
                        voltageFilteredList.Add(singleRefInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo singleRefInfo in firmWareFilteredList)
                {
                    if (singleRefInfo.ThreePhase == selectedVoltage)
                    {
                        voltageFilteredList.Add(singleRefInfo);
                    }
                }
            }
            // Same pattern for power: an empty option skips the filter, "Power" compares kW
            // values, "HP" compares horsepower values, and any other option yields nothing.
            if (selectedPowerOption != null && selectedPowerOption == string.Empty)
            {
                powerFilteredList = voltageFilteredList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo singleRefInfo in voltageFilteredList)
                {
                    // Within a chosen power option an empty selectedPower acts as a wildcard, so
                    // "Power" with "" keeps everything from the voltage stage.
                    if (singleRefInfo.Power == selectedPower || selectedPower==string.Empty)
                    {                        
                        powerFilteredList.Add(singleRefInfo);
                    }
                }
            }
            else if (selectedPowerOption== "HP")
            {
                foreach (ReferenceInfo singleRefInfo in voltageFilteredList)
                {
                    if (singleRefInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        powerFilteredList.Add(singleRefInfo);
                    }
                }
            }

            // An empty selectedCurrent keeps every reference. Any other value, null included,
            // needs an exact match, so null keeps only references whose Current is null.
            foreach (ReferenceInfo singleRefInfo in powerFilteredList)
            {
                if (selectedCurrent != null && selectedCurrent == string.Empty)
                {
                    filteredList.Add(singleRefInfo);
                }
                else if (singleRefInfo.Current == selectedCurrent)
                {
                    filteredList.Add(singleRefInfo);
                }
            }

            // IP follows the same rule as interrupt rating. The result is always a new list, so
            // callers may modify it without affecting the mapping.
            foreach (ReferenceInfo singleRefInfo in filteredList)
            {
                if (selectedIP != null && selectedIP == string.Empty)
                {
                    currentFilteredList.Add(singleRefInfo);
                }
                else if (singleRefInfo.IP == selectedIP)
                {
                    currentFilteredList.Add(singleRefInfo);
                }
            }
            return currentFilteredList;
        }

        /// <summary>
        /// Gets matching Filter List based on Power Filter Selection
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <param name="selectedVoltage">selected voltage</param>
        /// <param name="selectedVoltageOption">Single or three phase voltage option</param>
        /// <param name="selectedPower">Selected powerkw value</param>
        /// <param name="selectedPowerOption">power or hp value</param>
        /// <param name="selectedCurrent">interrupt value</param>
        /// <param name="selectedIP">versions</param>
        /// <returns>List of References matching Power selectiion</returns>
        public List<ReferenceInfo> SetReferencesBasedOnPower(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent,string selectedIP)
        {
            // Starts from the power or HP lookup built by PopulateReferenceDependancies, then
            // narrows by family, IP, interrupt rating and voltage. Calling it before that method
            // throws, because the dictionaries are still null.
            List<ReferenceInfo> firmWareFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> powerFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> currentFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> ipFilteredList = new List<ReferenceInfo>();

            // The lookup runs only for the option values "Power" and "HP". Any other option, or a
            // key that is not present, leaves the start list empty and the method returns an empty
            // list. A null selectedPower throws inside ContainsKey once one of those two options
            // matches.
            if(selectedPowerOption == "Power" && powerDependeciesDict.ContainsKey(selectedPower))
                powerFilteredList = powerDependeciesDict[selectedPower];
            else if (selectedPowerOption == "HP" && hpDependeciesDict.ContainsKey(selectedPower))
                powerFilteredList = hpDependeciesDict[selectedPower];

            if (powerFilteredList != null)
            {
                foreach (ReferenceInfo refInfo in powerFilteredList)
                {
                    // Here the family test uses ReferenceInfo.Family and treats an empty selection
                    // as a wildcard, unlike SetFilterForFamily.
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        firmWareFilteredList.Add(refInfo);
                    }
                }
            }

            // IP and then interrupt rating are applied with the same equal-or-empty rule; each
            // stage writes into its own new list, so the shared lookup list is never changed.
            foreach (ReferenceInfo refInfo in firmWareFilteredList)
            {
                if (refInfo.IP == selectedIP || selectedIP == string.Empty)
                {
                    ipFilteredList.Add(refInfo);
                }
            }

            foreach (ReferenceInfo refInfo in ipFilteredList)
            {
                if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                {
                    currentFilteredList.Add(refInfo);
                }
            }

            // An empty voltage option returns before any voltage test. A null option is neither
            // empty nor a known option, so it ends with the empty voltageFilteredList.
            if(selectedVoltageOption == string.Empty)
            {
                return currentFilteredList;
            }
                // Voltage matching is exact here, so an empty selectedVoltage with a phase option
                // keeps only references whose phase value is itself empty.
                if (selectedVoltageOption == "SinglePhase")
                {
                    foreach (ReferenceInfo refInfo in currentFilteredList)
                    {
                        if (refInfo.SinglePhase == selectedVoltage)
                        {
                            voltageFilteredList.Add(refInfo);
                        }
                    }
                }
                else if (selectedVoltageOption == "ThreePhase")
                {
                    foreach (ReferenceInfo refInfo in currentFilteredList)
                    {
                        if (refInfo.ThreePhase == selectedVoltage)
                        {
                            voltageFilteredList.Add(refInfo);
                        }
                    }
                }
            
            return voltageFilteredList;
        }

        /// <summary>
        /// Gets firmware versions based on Family Selection
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <returns>List of firmware versions based on Family selection</returns>
        public List<string> SetFirmwareVersionsBasedOnFamily(string selectedFamily)
        {
            // Rebuilds the version lists through PopulateFirmwareVersions, so
            // firmwareDependeciesDict must already exist, which needs a prior
            // PopulateReferenceDependancies call.
            List<string> firmWareVersionsList = new List<string>();
            PopulateFirmwareVersions(ref firmWareVersionsList);
            // A known family returns the dictionary's own list object, which later calls keep
            // reusing; an unknown family gets a new list of every distinct version.
            if (firmwareDependeciesDict.ContainsKey(selectedFamily))
            {
                return firmwareDependeciesDict[selectedFamily];
            }
            else
            {
                return firmWareVersionsList;
            }
        }

        /// <summary>
        /// Gets matching Filter List based on Firmware Selection
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <param name="selectedFwVersion">selected firmware version</param>
        /// <param name="selectedVoltage">selected voltage</param>
        /// <param name="selectedVoltageOption">Single or three phase voltage option</param>
        /// <param name="selectedPower">Selected powerkw value</param>
        /// <param name="selectedPowerOption">power or hp value</param>
        /// <param name="selectedCurrent">interrupt value</param>
        /// <param name="selectedIP">versions</param>
        /// <returns>References matching with Firmware Selection</returns>
        public List<ReferenceInfo> SetReferencesBasedOnFirmware(string selectedFamily, string selectedFwVersion, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent,string selectedIP)
        {
            // Starts from the loaded entries that carry the selected firmware version, then
            // narrows by family, IP, interrupt rating, voltage and power. Like SetFilterForFamily
            // it reads only the mapping.
            List<ReferenceInfo> filteredRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> firmWareFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> powerFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> currentFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> ipFilteredList = new List<ReferenceInfo>();

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo familyFirhmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // An entry matches when its version text equals the selection exactly, or when
                    // one of its '|'-separated pieces does.
                    if (familyFirhmWareRefInfo.FirmWareVersion == selectedFwVersion)
                    {
                        filteredRefList.AddRange(familyFirhmWareRefInfo.ReferenceInfoCollection);
                    }
                    else if (familyFirhmWareRefInfo.FirmWareVersion.Contains("|") && Array.IndexOf(familyFirhmWareRefInfo.FirmWareVersion.Split('|'), selectedFwVersion) >= 0)
                    {
                        // For example "2.1|2.2" splits into ["2.1", "2.2"], and a selection of
                        // "2.2" is found at index 1. Splitting keeps "2.2" from matching "2.21".
                        filteredRefList.AddRange(familyFirhmWareRefInfo.ReferenceInfoCollection);
                    }
                }
            }

            // Each stage runs only if the previous one produced something; an empty stage leaves
            // every later list empty and the method returns an empty list.
            if (filteredRefList != null && filteredRefList.Count>0)
            {
                foreach (ReferenceInfo refInfo in filteredRefList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily==string.Empty)
                    {
                        firmWareFilteredList.Add(refInfo);
                    }
                }
            }

            if (firmWareFilteredList != null && firmWareFilteredList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in firmWareFilteredList)
                {
                    // IP and then interrupt rating use the equal-or-empty rule, so empty
                    // selections pass everything on.
                    if (refInfo.IP == selectedIP || selectedIP == string.Empty)
                    {
                        ipFilteredList.Add(refInfo);
                    }
                }
            }


            if (ipFilteredList != null && ipFilteredList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in ipFilteredList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        currentFilteredList.Add(refInfo);
                    }
                }
            }

            if (currentFilteredList.Count > 0)
            {
                // An empty option is taken by this first branch, so with no phase chosen a
                // non-empty selectedVoltage is still compared with SinglePhase. An empty
                // selectedVoltage keeps all references. The empty test in the ThreePhase branch
                // below is never reached for that reason.
                if (selectedVoltageOption == "SinglePhase" || selectedVoltageOption == string.Empty)
                {
                    foreach (ReferenceInfo refInfo in currentFilteredList)
                    {
                        if (refInfo.SinglePhase == selectedVoltage || selectedVoltage == string.Empty)
                        {
                            voltageFilteredList.Add(refInfo);
                        }
                    }
                }
                else if(selectedVoltageOption == "ThreePhase" || selectedVoltageOption == string.Empty)
                {
                    foreach (ReferenceInfo refInfo in currentFilteredList)
                    {
                        if (refInfo.ThreePhase == selectedVoltage || selectedVoltage == string.Empty)
                        {
                            voltageFilteredList.Add(refInfo);
                        }
                    }
                }
            }

            // Any option other than "", "HP" or "Power" adds nothing here, so the method returns
            // an empty list.
            if (voltageFilteredList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in voltageFilteredList)
                {
                    // The three tests are separate ifs, but one option string can satisfy at most
                    // one of them, so no reference is added twice.
                    if (selectedPowerOption == string.Empty)
                    {
                        powerFilteredList.Add(refInfo);
                    }
                    if (selectedPowerOption == "HP")
                    {
                        if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                        {
                            powerFilteredList.Add(refInfo);
                        }
                    }
                    if (selectedPowerOption == "Power")
                    {
                        if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                        {
                            powerFilteredList.Add(refInfo);
                        }
                    }
                }
            }
            // The returned list is new on every call, even when all selections are empty.
            return powerFilteredList;
        }

        /// <summary>
        /// Gets matching Filter List based on Voltage Selection
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <param name="selectedVoltage">selected voltage</param>
        /// <param name="selectedVoltageOption">Single or three phase voltage option</param>
        /// <param name="selectedPower">Selected powerkw value</param>
        /// <param name="selectedPowerOption">power or hp value</param>
        /// <param name="selectedCurrent">interrupt value</param>
        /// <param name="selectedIp">versions</param>
        /// <returns>list of filtered reference based on Voltage selection</returns>
        public List<ReferenceInfo> SetReferencesBasedOnVoltage(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp)
        {
            // Starts from the single- or three-phase voltage lookup, then narrows by family,
            // interrupt rating, power and IP. It needs PopulateReferenceDependancies to have
            // created the voltage dictionaries.
            List<ReferenceInfo> filteredRefInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> firmWareFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> ipFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageFilteredList = new List<ReferenceInfo>();
            // Only "SinglePhase" and "ThreePhase" look anything up. An empty or unknown option, or
            // a voltage that is not a key, leaves the start list empty, so unlike the other
            // methods an empty option returns nothing here.
            if(selectedVoltageOption == "SinglePhase" && voltageSinglePhaseDependeciesDict.ContainsKey(selectedVoltage))
            {
                voltageFilteredList = voltageSinglePhaseDependeciesDict[selectedVoltage];
            }
            else if(selectedVoltageOption == "ThreePhase" && voltageThreePhaseDependeciesDict.ContainsKey(selectedVoltage))
            {
                voltageFilteredList = voltageThreePhaseDependeciesDict[selectedVoltage];
            }

            if (voltageFilteredList != null)
            {
                foreach (ReferenceInfo voltageRefInfo in voltageFilteredList)
                {
                    // Family and then interrupt rating each keep references that match or have an
                    // empty selection, copying into new lists so the shared lookup list stays
                    // untouched.
                    if (voltageRefInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        firmWareFilteredList.Add(voltageRefInfo);
                    }
                }
            }

            foreach (ReferenceInfo voltageRefInfo in firmWareFilteredList)
            {
                if (voltageRefInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                {
                    filteredRefInfoList.Add(voltageRefInfo);
                }
            }

            // An empty power option passes the list through unchanged; an option other than "",
            // "Power" or "HP" leaves ipFilteredList empty and the result is empty.
            if (selectedPowerOption == string.Empty)
            {                
                ipFilteredList = filteredRefInfoList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo currentRefInfo in filteredRefInfoList)
                {
                    if (currentRefInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        ipFilteredList.Add(currentRefInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo currentRefInfo in filteredRefInfoList)
                {
                    if (currentRefInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        ipFilteredList.Add(currentRefInfo);
                    }
                }
            }

            List<ReferenceInfo> finalFilteredRefInfoList = new List<ReferenceInfo>();
            // The IP stage is last here. Its output is a fresh list, so an alias taken in the
            // power stage never reaches the caller.
            if(ipFilteredList!=null)
            {
                foreach(ReferenceInfo ipRefInfo in ipFilteredList)
                {
                    if(ipRefInfo.IP == selectedIp || selectedIp == string.Empty)
                    {
                        finalFilteredRefInfoList.Add(ipRefInfo);
                    }
                }
            }            
            return finalFilteredRefInfoList;
        }

        /// <summary>
        /// Gets matching Filter List based on Interrupt Rating Selection
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <param name="selectedVoltage">selected voltage</param>
        /// <param name="selectedVoltageOption">Single or three phase voltage option</param>
        /// <param name="selectedPower">Selected powerkw value</param>
        /// <param name="selectedPowerOption">power or hp value</param>
        /// <param name="selectedCurrent">interrupt value</param>
        /// <param name="selectedIp">versions</param>
        /// <returns>References matching with Interrupt Rating Selection</returns>
        public List<ReferenceInfo> SetReferencesBasedOnCurrent(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp)
        {
            // Starts from the interrupt-rating lookup, then narrows by family, power, voltage and
            // IP. It needs PopulateReferenceDependancies to have run first.
            List<ReferenceInfo> filteredRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> firmWareFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> powerFilteredList = new List<ReferenceInfo>();

            // A null selectedCurrent makes ContainsKey throw. An unknown rating keeps the empty
            // start list, so the method returns an empty list.
            if (currentDependeciesDict.ContainsKey(selectedCurrent))
            {
                powerFilteredList = currentDependeciesDict[selectedCurrent];
            }
                        

            if (powerFilteredList != null)
            {
                foreach (ReferenceInfo refInfo in powerFilteredList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        firmWareFilteredList.Add(refInfo);
                    }
                }
            }

            // Power uses the usual scheme: an empty option means no filter, a known option with an
            // empty value is a wildcard, and an unknown option gives nothing.
            if (selectedPowerOption == string.Empty)
            {
                voltageFilteredList = firmWareFilteredList;
            }
            else if(selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in firmWareFilteredList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        voltageFilteredList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in firmWareFilteredList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        voltageFilteredList.Add(refInfo);
                    }
                }
            }

            // This is a separate if followed by its own if/else chain. An empty option only sets
            // the alias, because "" fails both phase tests, so references are not added twice.
            if (selectedVoltageOption == string.Empty)
            {
                filteredRefList = voltageFilteredList;
            }
            if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in voltageFilteredList)
                {
                    // Phase values are compared exactly; an empty selectedVoltage with a phase
                    // option matches only empty phase values.
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        filteredRefList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in voltageFilteredList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        filteredRefList.Add(refInfo);
                    }
                }
            }
            // The IP stage copies into a new list, so the caller never receives the aliased list
            // from the voltage stage.
            List<ReferenceInfo> ipFilteredList = new List<ReferenceInfo>();           

            if (filteredRefList != null)
            {
                foreach (ReferenceInfo refInfo in filteredRefList)
                {
                    if (refInfo.IP == selectedIp || selectedIp == string.Empty)
                    {
                        ipFilteredList.Add(refInfo);
                    }
                }
            }

            return ipFilteredList;
        }

        /// <summary>
        /// Gets matching Filter List based on IP Version Selection
        /// </summary>
        /// <param name="selectedFamily">selected family name</param>
        /// <param name="selectedVoltage">selected voltage</param>
        /// <param name="selectedVoltageOption">Single or three phase voltage option</param>
        /// <param name="selectedPower">Selected powerkw value</param>
        /// <param name="selectedPowerOption">power or hp value</param>
        /// <param name="selectedCurrent">interrupt rating</param>
        /// <param name="selectedIp">selected IP version</param>
        /// <returns>References matching with IP Selection</returns>
        public List<ReferenceInfo> SetReferencesBasedOnIp(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp)
        {
            // Starts from the IP lookup, then narrows by family, power, voltage and interrupt
            // rating. It needs PopulateReferenceDependancies to have run first.
            List<ReferenceInfo> filteredRefList = new List<ReferenceInfo>();
            List<ReferenceInfo> firmWareFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> voltageFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> powerFilteredList = new List<ReferenceInfo>();
            List<ReferenceInfo> currentFilteredList = new List<ReferenceInfo>();

            // PopulateIpList never stores an empty IP, so an empty selectedIp finds no key and the
            // result is empty; a null selectedIp throws inside ContainsKey.
            if (ipDependeciesDict.ContainsKey(selectedIp))
            {
                filteredRefList = ipDependeciesDict[selectedIp];
            }

            if (filteredRefList != null)
            {
                foreach (ReferenceInfo refInfo in filteredRefList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        firmWareFilteredList.Add(refInfo);
                    }
                }
            }

            // The fresh list is replaced by an alias when the power option is empty; either way
            // the following stages only read it.
            powerFilteredList = new List<ReferenceInfo>();
            if (selectedPowerOption == string.Empty)
            {
                powerFilteredList = firmWareFilteredList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in firmWareFilteredList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        powerFilteredList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in firmWareFilteredList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        powerFilteredList.Add(refInfo);
                    }
                }
            }

            voltageFilteredList = new List<ReferenceInfo>();
            // Voltage is filtered exactly as in SetReferencesBasedOnCurrent: an empty option
            // passes everything, the phase options need exact equality, and any other value
            // empties the list.
            if (selectedVoltageOption == string.Empty)
            {
                voltageFilteredList = powerFilteredList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in powerFilteredList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        voltageFilteredList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in powerFilteredList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        voltageFilteredList.Add(refInfo);
                    }
                }
            }

            // Interrupt rating is last and copies into a new list, which is what the caller
            // receives.
            currentFilteredList = new List<ReferenceInfo>();
            if (voltageFilteredList != null)
            {
                foreach (ReferenceInfo refInfo in voltageFilteredList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        currentFilteredList.Add(refInfo);
                    }
                }
            }

            return currentFilteredList;
        }

        /// <summary>
        /// Gets list of FirmWare Versions associated with a selected reference
        /// </summary>
        /// <param name="refInfo">selected reference to detect firmware</param>
        /// <returns>List of FirmWare Versions</returns>
        public List<string> GetFirmWareListForReference(ReferenceInfo refInfo)
        {
            // Gathers every version of every loaded entry whose reference collection contains
            // refInfo. Membership follows the collection's Contains, which uses ReferenceInfo's
            // equality.
            List<string> firmWareVersList = new List<string>();
            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo familyFirhmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    if (familyFirhmWareRefInfo.ReferenceInfoCollection.Contains(refInfo))
                    {
                        // Joined lists are split on '|' just as in PopulateFirmwareVersions.
                        if (familyFirhmWareRefInfo.FirmWareVersion.Contains("|"))
                        {
                            string[] firmWareVersions = familyFirhmWareRefInfo.FirmWareVersion.Split(new char[] { '|' });
                            for (int index = 0; index < firmWareVersions.Length; index++)
                            {
                                // No duplicate check is made, so a reference found in several
                                // entries can repeat a version in the result.
                                firmWareVersList.Add(firmWareVersions[index]);
                            }
                        }
                        else
                        {
                            firmWareVersList.Add(familyFirhmWareRefInfo.FirmWareVersion);
                        }                        
                    }                    
                }
            }
            return firmWareVersList;
        }

        /// <summary>
        /// Get the HP based on KW 
        /// </summary>
        /// <param name="selectedPowerUnit">selected power in Kw</param>
        /// <returns>HP value</returns>
        public string TogglekWtoHp(string selectedPowerUnit)
        {
            // Returns the HP key whose kW value equals the selection. It needs hpKwMappingDict
            // from PopulateReferenceDependancies and returns an empty string when nothing matches.
            string hpValue = string.Empty;
            // The whole map is scanned without stopping, so the last matching entry in enumeration
            // order wins. With {"1": "0.75", "1.5": "0.75"}, "0.75" gives "1.5".
            foreach (KeyValuePair<string, string> entry in hpKwMappingDict)
            {
                if (entry.Value == selectedPowerUnit)
                {
                    hpValue = entry.Key;
                }
            }
            return hpValue;
        }

        /// <summary>
        /// Get the KW Value based on Hp Value
        /// </summary>
        /// <param name="selectedPowerUnit">Selected Power in Hp</param>
        /// <returns>Kw Value</returns>
        public string ToggleHPtokW(string selectedPowerUnit)
        {
            string powerValue = string.Empty;
            // A direct key lookup; because of first-seen-wins at build time, each HP has exactly
            // one kW value here.
            if(hpKwMappingDict.ContainsKey(selectedPowerUnit))
                powerValue = hpKwMappingDict[selectedPowerUnit];
            
            return powerValue;
        }

        /// <summary>
        /// Get the HP Value based on 690V Kw Value
        /// </summary>
        /// <param name="selectedPowerUnit">Selected Power in Kw for 690V</param>
        /// <returns>690V HP Value</returns>
        public string TogglekWtoHp690V(string selectedPowerUnit)
        {
            string powerValue = string.Empty;
            // The 690 V map is keyed by kW, so this direction is the direct lookup; an unknown kW
            // yields an empty string.
            if (hpKwMapping690Dict.ContainsKey(selectedPowerUnit))
                powerValue = hpKwMapping690Dict[selectedPowerUnit];

            return powerValue;
        }

        /// <summary>
        /// Get the KW Value based on 690V HP Value
        /// </summary>
        /// <param name="selectedPowerUnit">selected power in hp for 690V</param>
        /// <returns>690V Kw value</returns>
        public string ToggleHPtokW690V(string selectedPowerUnit)
        {
            // This is the reverse scan over the 690 V map: it compares HP values and keeps the
            // last matching kW key.
            string hpValue = string.Empty;
            foreach (KeyValuePair<string, string> entry in hpKwMapping690Dict)
            {
                if (entry.Value == selectedPowerUnit)
                {
                    hpValue = entry.Key;
                }
            }
            return hpValue;
        }
        
        /// <summary>
        /// Gets list of FirmWare Versions associated with a selected reference
        /// </summary>
        /// <param name="listReferenceInfo">list of references to detect firmware</param>
        /// <returns>List of FirmWare Versions</returns>
        public List<string> GetFirmWareListForReference(List<ReferenceInfo>  listReferenceInfo)
        {
            // Builds a duplicate-free version list for a set of references, always led by the
            // DEFAULT_ALL entry.
            List<string> firmWareVersList = new List<string>();
            // The list was just created, so this test always passes and "All.." is always the
            // first item.
            if(!firmWareVersList.Contains(DEFAULT_ALL))
                firmWareVersList.Add(DEFAULT_ALL);

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo familyFirhmWareRefInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // A null listReferenceInfo throws here once a mapping is loaded. The outer
                    // loop runs over entries, so versions appear in entry order rather than in the
                    // order of the given references.
                    foreach (ReferenceInfo refInfo in listReferenceInfo)
                    {
                        // Placeholder references are skipped, so the "All.." row cannot pull in
                        // the versions of entries that contain it.
                        if(refInfo.Reference!=DEFAULT_ALL)
                        if (familyFirhmWareRefInfo.ReferenceInfoCollection.Contains(refInfo))
                        {
                            if (familyFirhmWareRefInfo.FirmWareVersion.Contains("|"))
                            {
                                string[] firmWareVersions = familyFirhmWareRefInfo.FirmWareVersion.Split(new char[] { '|' });
                                for (int index = 0; index < firmWareVersions.Length; index++)
                                {
                                    // Split pieces and plain versions are both added only once,
                                    // unlike in the single-reference overload.
                                    if (!firmWareVersList.Contains(firmWareVersions[index]))
                                    {
                                        firmWareVersList.Add(firmWareVersions[index]);
                                    }
                                }
                            }
                            else if(!firmWareVersList.Contains(familyFirhmWareRefInfo.FirmWareVersion))
                            {
                                firmWareVersList.Add(familyFirhmWareRefInfo.FirmWareVersion);
                            }
                        }
                    }                    
                }
            }
            // With no mapping loaded, or no matches, the result is just ["All.."].
            return firmWareVersList;
        }
    }
}

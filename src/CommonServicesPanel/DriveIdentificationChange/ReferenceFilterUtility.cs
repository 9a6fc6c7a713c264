/*
 * Builds drop-down value lists and filtered reference lists for a drive identification change from
 * a catalogue of FamilyFirmWareReferenceInfo entries, each grouping ReferenceInfo records under a
 * series, family and firmware string. LoadReferenceDependancies runs first and deserializes the
 * catalogue into FamilyFirmWareReferenceInfoMapping. One of the two Populate…Dependancies methods
 * then picks a subset of references and rebuilds shared index dictionaries keyed by power, HP,
 * voltage, current, IP, country standard and PWIC, plus HP-to-kW and PWIC-to-brick maps. The
 * index-reading filter, toggle and brick lookup methods expect such a call to have run and reflect
 * its subset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace CommonServicesPanel.DriveIdentificationChange
{
    /// <summary>
    /// Instances keep state between calls: each Populate call clears and refills the same
    /// dictionaries, so one instance serves one set of related combos at a time.
    /// </summary>
    public class ReferenceFilterUtility
    {
        /// <summary>
        /// Catalogue placeholder for an "any" value. Fallback reference lists leave it out, the
        /// index builders register it as a key without storing its first reference, and the list
        /// overload of GetFirmWareListForReference puts it first.
        /// </summary>
        private const string DEFAULT_ALL = "All..";
        /// <summary>
        /// The deserialized catalogue. It stays null until LoadReferenceDependancies succeeds or
        /// the property is set. Several methods enumerate it without a null check, so it must be
        /// loaded before they are called.
        /// </summary>
        private FamilyFirmwareReferenceInfoCollection _familyfirmWareReferenceInfoMapping;

        /// <summary>
        /// Setting this directly swaps the catalogue without rebuilding any index, so a Populate
        /// method has to run afterwards for the dictionaries to match the new data.
        /// </summary>
        public FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping
        {
            get { return this._familyfirmWareReferenceInfoMapping; }
            set { this._familyfirmWareReferenceInfoMapping = value; }
        }

        /// <summary>
        /// To fill the dictionaries
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> powerDependeciesDict;
        /// <summary>
        /// Maps each single-phase voltage text to the references carrying it.
        /// PopulateVolateAndPowerMappingList fills it and SetReferencesBasedOnVoltage reads it when
        /// the option is "SinglePhase".
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> voltageSinglePhaseDependeciesDict;
        /// <summary>
        /// Three-phase counterpart of the single-phase index, read by SetReferencesBasedOnVoltage
        /// when the option is "ThreePhase".
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> voltageThreePhaseDependeciesDict;
        /// <summary>
        /// Maps each HP rating to its references. SetReferencesBasedOnPower reads it when the power
        /// option is "HP".
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> hpDependeciesDict;
        /// <summary>
        /// Maps each current value to its references. It is the starting set for
        /// SetReferencesBasedOnCurrent.
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> currentDependeciesDict;
        /// <summary>
        /// Maps each non-empty IP value to its references. It is the starting set for
        /// SetReferencesBasedOnIp.
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> ipDependeciesDict;
        /// <summary>
        /// Maps each non-null country standard to its references. It is the starting set for
        /// SetReferencesBasedOnCountryStandard.
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> countryStdDependeciesDict;
        /// <summary>
        /// Maps each non-empty PWIC string to its references. SetReferencesBasedOnInvBrick reads it
        /// after turning a brick count back into a PWIC.
        /// </summary>
        Dictionary<string, List<ReferenceInfo>> pwicDependeciesDict;
        /// <summary>
        /// Maps a PWIC string to its inverter brick count as text, for example "13" to "3".
        /// GetNoOfInvBricks reads it directly and GetPwicFromInvBricks reads it in reverse.
        /// </summary>
        Dictionary<string, string> pwicInvBrickMappingDict;
        /// <summary>
        /// Maps an HP rating to the Power of the first non-690V reference that reached it. The
        /// kW/HP toggle methods read it.
        /// </summary>
        Dictionary<string, string> hpKwMappingDict;
        /// <summary>
        /// Same HP-to-Power map, but filled only from references whose ThreePhase is "500...690V".
        /// The 690V toggle methods read it.
        /// </summary>
        Dictionary<string, string> hpKwMapping690Dict;
        /// <summary>
        /// Maps a family to its distinct firmware versions. Only the Populate methods create it, so
        /// it must exist before either PopulateFirmwareVersions overload or
        /// SetFirmwareVersionsBasedOnFamily runs.
        /// </summary>
        Dictionary<string, List<string>> firmwareDependeciesDict;
        Dictionary<string, List<ReferenceInfo>> seriesDependeciesDict;

        /// <summary>
        /// Deduplication set keyed by Reference name. The fallback branches of the Populate methods
        /// use it so that each name enters the list only once.
        /// </summary>
        Dictionary<string, ReferenceInfo> referenceDict;

        /// <summary>
        /// Returns true only when the file exists and its root object is a
        /// FamilyFirmwareReferenceInfoCollection. A missing file returns false and leaves the
        /// current mapping as it was. A read or deserialization error is traced, keeps the previous
        /// mapping because the assignment never happens, and returns false.
        /// </summary>
        public bool LoadReferenceDependancies(string binaryFilePath)
        {
            bool result = false;

            try
            {
                if (File.Exists(binaryFilePath))
                {
                    // Opens the file read-only with FileShare.Read, so other readers can keep it
                    // open at the same time. The using block closes the stream before the result
                    // is checked.
                    using (Stream stream = File.Open(binaryFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // The binder is consulted to resolve the type names stored in the stream
                        // into concrete types during deserialization.
                        binaryFormatter.Binder = new CommonDtmShared.BinarySerializerUtility.ModelTypesBinder();
                        // The 'as' cast turns a root of any other type into null. That clears the
                        // mapping and makes the method return false.
                        FamilyFirmWareReferenceInfoMapping = binaryFormatter.Deserialize(stream) as FamilyFirmwareReferenceInfoCollection;
                    }

                    if (FamilyFirmWareReferenceInfoMapping != null)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so callers learn of the failure only through
                // the false return and the trace output.
                System.Diagnostics.Trace.WriteLine("Error in LoadReferenceDependencies. Error=" + ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// It is used to populate all the firmware versions combobox upon initialization
        /// </summary>
        /// <param name="selectedSeries"></param>
        /// <param name="firmwareVersionsList"></param>
        public void PopulateFirmwareVersions(string selectedSeries, ref List<string> firmwareVersionsList)
        {
            foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                if ((refInfoCollection.Series == selectedSeries) || (selectedSeries.Equals("")))
                {
                    // Each family gets its list the first time it is seen, so the indexer lookups
                    // below never hit a missing key.
                    if (!firmwareDependeciesDict.ContainsKey(refInfoCollection.Family))
                    {
                        firmwareDependeciesDict.Add(refInfoCollection.Family, new List<string>());
                    }

                    if (refInfoCollection.FirmWareVersion.Contains("|"))
                    {
                        // The split keeps the tokens exactly as written. A trailing '|' would add
                        // an empty version string.
                        string[] strValues = refInfoCollection.FirmWareVersion.Split(new char[] { '|' });
                        for (int i = 0; i < strValues.Length; i++)
                        {
                            if (!firmwareVersionsList.Contains(strValues[i]))
                            {
                                firmwareVersionsList.Add(strValues[i]);
                            }

                            if (!firmwareDependeciesDict[refInfoCollection.Family].Contains(strValues[i]))
                            {
                                firmwareDependeciesDict[refInfoCollection.Family].Add(strValues[i]);
                            }
                        }
                    }
                    else
                    {
                        firmwareVersionsList.Add(refInfoCollection.FirmWareVersion);
                        if (!firmwareDependeciesDict[refInfoCollection.Family].Contains(refInfoCollection.FirmWareVersion))
                        {
                            firmwareDependeciesDict[refInfoCollection.Family].Add(refInfoCollection.FirmWareVersion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populates the firmware versions and their family dependacies from the given family entries
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="firmwareVersionsList"></param>
        public void PopulateFirmwareVersions(List<FamilyFirmWareReferenceInfo> refInfoList, ref List<string> firmwareVersionsList)
        {
            foreach (FamilyFirmWareReferenceInfo familyInfo in refInfoList)
            {
                if (!firmwareDependeciesDict.ContainsKey(familyInfo.Family))
                {
                    firmwareDependeciesDict.Add(familyInfo.Family, new List<string>());
                }

                // A '|' marks a multi-version entry, so "3.0|3.1|3.2" adds three separate versions
                // to both the combined list and the family's list.
                if (familyInfo.FirmWareVersion.Contains("|"))
                {
                    string[] versions = familyInfo.FirmWareVersion.Split(new char[] { '|' });
                    foreach (string version in versions)
                    {
                        if (!firmwareVersionsList.Contains(version))
                        {
                            firmwareVersionsList.Add(version);
                        }

                        if (!firmwareDependeciesDict[familyInfo.Family].Contains(version))
                        {
                            firmwareDependeciesDict[familyInfo.Family].Add(version);
                        }
                    }
                }
                else
                {
                    firmwareVersionsList.Add(familyInfo.FirmWareVersion);
                    if (!firmwareDependeciesDict[familyInfo.Family].Contains(familyInfo.FirmWareVersion))
                    {
                        firmwareDependeciesDict[familyInfo.Family].Add(familyInfo.FirmWareVersion);
                    }
                }
            }
        }

        /// <summary>
        /// Used to populate family , current, power and voltage combobox
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="powerList"></param>
        /// <param name="singlevoltageList"></param>
        /// <param name="hpList"></param>
        /// <param name="firmwareList"></param>
        /// <param name="currentList"></param>
        public void PopulateReferenceDependanciesOnSeries(string selectedSeries, string family, ref List<ReferenceInfo> refInfoList, ref List<string> powerList, ref List<string> singlevoltageList, ref List<string> threevoltageList, 
            ref List<string> hpList, ref List<string> firmwareList, ref List<string> currentList, ref List<string> ipList, ref List<string> countryStandardList, ref List<string> seriesList, ref List<string> noInvBrickList, string vcal = "")
        {
            // Each index is created on first use and cleared on later calls, so entries from a
            // previous selection never mix into the new one.
            if (this.powerDependeciesDict == null)
            {
                this.powerDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.powerDependeciesDict.Clear();
            }

            if (this.seriesDependeciesDict == null)
            {
                this.seriesDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.seriesDependeciesDict.Clear();
            }

            if (this.voltageSinglePhaseDependeciesDict == null)
            {
                this.voltageSinglePhaseDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.voltageSinglePhaseDependeciesDict.Clear();
            }

            if (this.voltageThreePhaseDependeciesDict == null)
            {
                this.voltageThreePhaseDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.voltageThreePhaseDependeciesDict.Clear();
            }

            if (this.hpDependeciesDict == null)
            {
                this.hpDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.hpDependeciesDict.Clear();
            }

            if (this.currentDependeciesDict == null)
            {
                this.currentDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.currentDependeciesDict.Clear();
            }

            // A list passed in by the caller is emptied in place, so any other holder of that same
            // list object sees it emptied too. A null list is replaced by a new one that the
            // caller receives through ref.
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

            if (this.hpKwMappingDict == null)
            {
                this.hpKwMappingDict = new Dictionary<string, string>();
            }
            else
            {
                this.hpKwMappingDict.Clear();
            }

            if (this.hpKwMapping690Dict == null)
            {
                this.hpKwMapping690Dict = new Dictionary<string, string>();
            }
            else
            {
                this.hpKwMapping690Dict.Clear();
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

            if (seriesList == null)
            {
                seriesList = new List<string>();
            }
            else
            {
                seriesList.Clear();
            }

            if (noInvBrickList == null)
            {
                noInvBrickList = new List<string>();
            }
            else
            {
                noInvBrickList.Clear();
            }

            if (this.firmwareDependeciesDict == null)
            {
                this.firmwareDependeciesDict = new Dictionary<string, List<string>>();
            }
            else
            {
                this.firmwareDependeciesDict.Clear();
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

            if (countryStandardList == null)
            {
                countryStandardList = new List<string>();
            }
            else
            {
                countryStandardList.Clear();
            }

            if (this.countryStdDependeciesDict == null)
            {
                this.countryStdDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.countryStdDependeciesDict.Clear();
            }

            if (this.pwicDependeciesDict == null)
            {
                this.pwicDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.pwicDependeciesDict.Clear();
            }

            if (this.pwicInvBrickMappingDict == null)
            {
                this.pwicInvBrickMappingDict = new Dictionary<string, string>();
            }
            else
            {
                this.pwicInvBrickMappingDict.Clear();
            }

            if (this.ipDependeciesDict == null)
            {
                this.ipDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.ipDependeciesDict.Clear();
            }

            // refInfoList is emptied before it is refilled, so afterwards the caller's list holds
            // exactly the selected references.
            if (refInfoList == null)
            {
                refInfoList = new List<ReferenceInfo>();
            }
            else
            {
                refInfoList.Clear();
            }

            //PopulateFirmwareVersions to populate dependacies
            List<string> tempFirmwareList = new List<string>();
            // Refills firmwareDependeciesDict for the selected series. The firmware combo then
            // shows the versions of family when that family is known, otherwise every version
            // found for the series.
            PopulateFirmwareVersions(selectedSeries, ref tempFirmwareList);

            if (this.firmwareDependeciesDict.ContainsKey(family))
            {
                // The caller receives the dictionary's own list, not a copy, so edits to
                // firmwareList also change the stored family entry.
                firmwareList = firmwareDependeciesDict[family];
            }
            else
            {
                firmwareList = tempFirmwareList;
            }

            // Collects the matching catalogue entries themselves for the fallback below.
            List<FamilyFirmWareReferenceInfo> refInfoSeriesList = new List<FamilyFirmWareReferenceInfo>();
            foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                referenceDict = new Dictionary<string, ReferenceInfo>();
                // Series values are gathered from every entry before the series test, so the
                // series combo does not depend on the current selection.
                if (!seriesList.Contains(refInfoCollection.Series) && refInfoCollection.Series != null)
                {
                    seriesList.Add(refInfoCollection.Series);
                }

                // This is ordinal string equality. An empty selectedSeries matches only entries
                // whose Series is empty, unlike the empty-means-all rule inside
                // PopulateFirmwareVersions.
                if (refInfoCollection.Series == selectedSeries)
                {
                    refInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                    refInfoSeriesList.Add(refInfoCollection);
                }
            }

            // When the selected series contributed no references, the list is rebuilt from the
            // same series entries, keeping one reference per Reference name and leaving out the
            // "All.." placeholder.
            if (refInfoList == null || refInfoList.Count == 0)
            {
                refInfoList = new List<ReferenceInfo>();
                foreach (FamilyFirmWareReferenceInfo refInfoCollection in refInfoSeriesList)
                {
                    foreach (ReferenceInfo refInfo in refInfoCollection.ReferenceInfoCollection)
                    {
                        if (refInfo.Reference != DEFAULT_ALL && !referenceDict.ContainsKey(refInfo.Reference))
                        {
                            refInfoList.Add(refInfo);
                            referenceDict.Add(refInfo.Reference, refInfo);
                        }
                    }
                }
            }

            // VCAL narrowing happens before the indexes are built, so every combo list filled
            // below reflects only references with the matching VCAL.
            if (!string.IsNullOrEmpty(vcal))
            {
                FilterReferenceBasedOnVcal(ref refInfoList, vcal);
            }
            // The four builders only read refInfoList and each fills its own index and list, so
            // their relative order does not change the result.
            PopulateIpList(refInfoList, ref ipList);

            PopulatePwicDependencies(refInfoList, ref noInvBrickList);

            PopulateCountryStandardList(refInfoList, ref countryStandardList);

            PopulateVolateAndPowerMappingList(refInfoList, ref powerList, ref singlevoltageList,
                    ref threevoltageList, ref hpList, ref currentList);
        }

        /// <summary>
        /// Replaces the caller's list, through ref, with a new list holding only references whose
        /// VCAL equals vcal by ordinal comparison. Null items and items with a null VCAL drop out,
        /// because the null-conditional yields null and Equals(null) is false. Example: VCAL values
        /// "A", "B", "A" with vcal "A" give a two-item list. An empty or null vcal leaves the list
        /// untouched.
        /// </summary>
        public void FilterReferenceBasedOnVcal(ref List<ReferenceInfo> referenceInfos, string vcal)
        {
            if (!string.IsNullOrEmpty(vcal))
            {
                List<ReferenceInfo> referencesFilterVcal = new List<ReferenceInfo>();
                foreach (ReferenceInfo refInfo in referenceInfos)
                {
                    if (vcal.Equals(refInfo?.VCAL))
                    {
                        referencesFilterVcal.Add(refInfo);
                    }
                }
                referenceInfos = referencesFilterVcal;
            }
        }

        /// <summary>
        /// Used to populate family , current, power and voltage combobox
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="powerList"></param>
        /// <param name="singlevoltageList"></param>
        /// <param name="hpList"></param>
        /// <param name="firmwareList"></param>
        /// <param name="currentList"></param>
        public void PopulateReferenceDependancies(string selectedFirmware, ref List<ReferenceInfo> refInfoList, ref List<string> powerList, ref List<string> singlevoltageList, ref List<string> threevoltageList,
            ref List<string> hpList, ref List<string> firmwareList, ref List<string> currentList, ref List<string> ipList, ref List<string> countryStandardList, ref List<string> noInvBrickList)
        {
            if (this.powerDependeciesDict == null)
            {
                this.powerDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.powerDependeciesDict.Clear();
            }

            if (this.voltageSinglePhaseDependeciesDict == null)
            {
                this.voltageSinglePhaseDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.voltageSinglePhaseDependeciesDict.Clear();
            }

            if (this.voltageThreePhaseDependeciesDict == null)
            {
                this.voltageThreePhaseDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.voltageThreePhaseDependeciesDict.Clear();
            }

            if (this.hpDependeciesDict == null)
            {
                this.hpDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.hpDependeciesDict.Clear();
            }

            if (this.currentDependeciesDict == null)
            {
                this.currentDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.currentDependeciesDict.Clear();
            }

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

            if (this.hpKwMappingDict == null)
            {
                this.hpKwMappingDict = new Dictionary<string, string>();
            }
            else
            {
                this.hpKwMappingDict.Clear();
            }

            if (this.hpKwMapping690Dict == null)
            {
                this.hpKwMapping690Dict = new Dictionary<string, string>();
            }
            else
            {
                this.hpKwMapping690Dict.Clear();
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

            if (this.firmwareDependeciesDict == null)
            {
                this.firmwareDependeciesDict = new Dictionary<string, List<string>>();
            }
            else
            {
                this.firmwareDependeciesDict.Clear();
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

            if (countryStandardList == null)
            {
                countryStandardList = new List<string>();
            }
            else
            {
                countryStandardList.Clear();
            }

            if (noInvBrickList == null)
            {
                noInvBrickList = new List<string>();
            }
            else
            {
                noInvBrickList.Clear();
            }

            if (this.countryStdDependeciesDict == null)
            {
                this.countryStdDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.countryStdDependeciesDict.Clear();
            }

            if (this.pwicDependeciesDict == null)
            {
                this.pwicDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.pwicDependeciesDict.Clear();
            }

            if (this.pwicInvBrickMappingDict == null)
            {
                this.pwicInvBrickMappingDict = new Dictionary<string, string>();
            }
            else
            {
                this.pwicInvBrickMappingDict.Clear();
            }            

            if (this.ipDependeciesDict == null)
            {
                this.ipDependeciesDict = new Dictionary<string, List<ReferenceInfo>>();
            }
            else
            {
                this.ipDependeciesDict.Clear();
            }            

            if (refInfoList == null)
            {
                refInfoList = new List<ReferenceInfo>();
            }
            else
            {
                refInfoList.Clear();
            }

            //PopulateFirmwareVersions to populate dependacies
            List<string> tempFirmwareList = new List<string>();
            // An empty series collects firmware from the whole catalogue. When selectedFirmware
            // names a known family, only that family's versions go to the firmware combo.
            PopulateFirmwareVersions("", ref tempFirmwareList);

            if (this.firmwareDependeciesDict.ContainsKey(selectedFirmware))
            {
                // As in the series variant, the caller receives the dictionary's own list object.
                firmwareList = firmwareDependeciesDict[selectedFirmware];
            }
            else
            {
                firmwareList = tempFirmwareList;
            }

            foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                referenceDict = new Dictionary<string, ReferenceInfo>();
                // selectedFirmware is compared against Family, so the family selection drives this
                // subset.
                if (refInfoCollection.Family == selectedFirmware)
                {
                    refInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                }
                else if(refInfoCollection.FirmWareVersion.Contains("|")
                    && refInfoCollection.FirmWareVersion.Contains(selectedFirmware))
                {
                    refInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                }
            }

            // When nothing matched, the method falls back to the whole catalogue, keeping one
            // reference per Reference name and no "All.." placeholder. An unknown value therefore
            // still fills every combo with all distinct references.
            if (refInfoList == null || refInfoList.Count == 0)
            {
                refInfoList = new List<ReferenceInfo>();
                foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    foreach (ReferenceInfo refInfo in refInfoCollection.ReferenceInfoCollection)
                    {
                        if (refInfo.Reference != DEFAULT_ALL && !referenceDict.ContainsKey(refInfo.Reference))
                        {
                            refInfoList.Add(refInfo);
                            referenceDict.Add(refInfo.Reference, refInfo);
                        }
                    }
                }
            }            

            // Unlike the series variant, the indexes are built without any VCAL narrowing.
            PopulateIpList(refInfoList, ref ipList);

            PopulatePwicDependencies(refInfoList, ref noInvBrickList);

            PopulateCountryStandardList(refInfoList, ref countryStandardList);

            PopulateVolateAndPowerMappingList(refInfoList, ref powerList, ref singlevoltageList,
                    ref threevoltageList, ref hpList, ref currentList);
        }

        /// <summary>
        /// Populates the PWIC combo list and dependacies
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="noInvBrickList"></param>
        private void PopulatePwicDependencies(List<ReferenceInfo> refInfoList, ref List<string> noInvBrickList)
        {
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {

                    if (!string.IsNullOrEmpty(refInfo.PWIC))
                    {
                        //Calculating no of inv. bricks.
                        if (!this.pwicInvBrickMappingDict.ContainsKey(refInfo.PWIC))
                        {
                            // If the PWIC is not an integer, TryParse leaves success false, the
                            // loop below is skipped, and the stored count is "0".
                            int pwicNo;
                            bool success = int.TryParse(refInfo.PWIC, out pwicNo);
                            int invBricksNo = 0;

                            // Counts the 1 bits of the parsed value, one bit per inverter brick.
                            // For "13", binary 1101, the loop adds 1, 0, 1, 1 over four shifts and
                            // stores "3". The non-short-circuit & is harmless here because both
                            // operands are plain values.
                            while (pwicNo != 0 & success)
                            {
                                invBricksNo += (pwicNo & 1);
                                pwicNo = pwicNo >> 1;
                            }

                            this.pwicInvBrickMappingDict.Add(refInfo.PWIC, invBricksNo.ToString());
                            // The count is appended only the first time a given PWIC string
                            // appears.
                            noInvBrickList.Add(invBricksNo.ToString());
                        }

                        // Every reference with this PWIC, duplicates included, is kept in its
                        // group for SetReferencesBasedOnInvBrick.
                        if (this.pwicDependeciesDict.ContainsKey(refInfo.PWIC))
                        {
                            this.pwicDependeciesDict[refInfo.PWIC].Add(refInfo);
                        }
                        else
                        {
                            List<ReferenceInfo> refList = new List<ReferenceInfo>();
                            refList.Add(refInfo);
                            this.pwicDependeciesDict.Add(refInfo.PWIC, refList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populates the Country Standard combo list and dependacies
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="countryStandardList"></param>
        private void PopulateCountryStandardList(List<ReferenceInfo> refInfoList, ref List<string> countryStandardList)
        {
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.CountryStandard != null)
                    {
                        if (!this.countryStdDependeciesDict.ContainsKey(refInfo.CountryStandard))
                        {
                            List<ReferenceInfo> refList = new List<ReferenceInfo>();
                            if (refInfo.CountryStandard != DEFAULT_ALL)
                            {
                                refList.Add(refInfo);
                            }
                            this.countryStdDependeciesDict.Add(refInfo.CountryStandard, refList);
                        }
                        else
                        {
                            List<ReferenceInfo> refList = this.countryStdDependeciesDict[refInfo.CountryStandard];
                            refList.Add(refInfo);
                        }
                    }
                }

                // Keys are copied only after all references are grouped, so duplicates never reach
                // the combo list.
                foreach (string countryKey in this.countryStdDependeciesDict.Keys)
                {
                    countryStandardList.Add(countryKey);
                }
            }
        }

        /// <summary>
        /// Populates the IP combo list and dependacies
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="ipList"></param>
        private void PopulateIpList(List<ReferenceInfo> refInfoList, ref List<string> ipList)
        {
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (!string.IsNullOrEmpty(refInfo.IP))
                    {
                        if (!this.ipDependeciesDict.ContainsKey(refInfo.IP))
                        {
                            List<ReferenceInfo> refList = new List<ReferenceInfo>();
                            if (refInfo.IP != DEFAULT_ALL)
                            {
                                refList.Add(refInfo);
                            }
                            this.ipDependeciesDict.Add(refInfo.IP, refList);
                        }
                        else
                        {
                            List<ReferenceInfo> refList = this.ipDependeciesDict[refInfo.IP];
                            refList.Add(refInfo);
                        }
                    }
                }

                foreach (string ipKey in this.ipDependeciesDict.Keys)
                {
                    ipList.Add(ipKey);
                }
            }
        }

        /// <summary>
        /// Populates the combos (Voltage, Power, Current) list and dependacies
        /// </summary>
        /// <param name="refInfoList"></param>
        /// <param name="powerList"></param>
        /// <param name="singlePhasevoltageList"></param>
        /// <param name="threePhasevoltageList"></param>
        /// <param name="hpList"></param>
        /// <param name="currentList"></param>
        private void PopulateVolateAndPowerMappingList(List<ReferenceInfo> refInfoList, ref List<string> powerList,
            ref List<string> singlePhasevoltageList, ref List<string> threePhasevoltageList, ref List<string> hpList, ref List<string> currentList)
        {
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (!this.powerDependeciesDict.ContainsKey(refInfo.Power))
                    {
                        List<ReferenceInfo> refList = new List<ReferenceInfo>();
                        if (refInfo.Power != DEFAULT_ALL)
                        {
                            refList.Add(refInfo);
                        }
                        this.powerDependeciesDict.Add(refInfo.Power, refList);
                    }
                    else
                    {
                        List<ReferenceInfo> refList = this.powerDependeciesDict[refInfo.Power];
                        refList.Add(refInfo);
                    }

                    
                    if (!this.voltageSinglePhaseDependeciesDict.ContainsKey(refInfo.SinglePhase))
                    {
                        List<ReferenceInfo> refList = new List<ReferenceInfo>();
                        if (refInfo.SinglePhase != DEFAULT_ALL)
                        {
                            refList.Add(refInfo);
                        }
                        this.voltageSinglePhaseDependeciesDict.Add(refInfo.SinglePhase, refList);
                    }
                    else
                    {
                        List<ReferenceInfo> refList = this.voltageSinglePhaseDependeciesDict[refInfo.SinglePhase];
                        refList.Add(refInfo);
                    }

                    if (!this.voltageThreePhaseDependeciesDict.ContainsKey(refInfo.ThreePhase))
                    {
                        List<ReferenceInfo> refList = new List<ReferenceInfo>();
                        if (refInfo.ThreePhase != DEFAULT_ALL)
                        {
                            refList.Add(refInfo);
                        }
                        this.voltageThreePhaseDependeciesDict.Add(refInfo.ThreePhase, refList);
                    }
                    else
                    {
                        List<ReferenceInfo> refList = this.voltageThreePhaseDependeciesDict[refInfo.ThreePhase];
                        refList.Add(refInfo);
                    }


                    if (refInfo.HP != null)
                    {
                        if (!this.hpDependeciesDict.ContainsKey(refInfo.HP))
                        {
                            List<ReferenceInfo> refList = new List<ReferenceInfo>();
                            if (refInfo.HP != DEFAULT_ALL)
                            {
                                refList.Add(refInfo);
                            }
                            this.hpDependeciesDict.Add(refInfo.HP, refList);
                        }
                        else
                        {
                            List<ReferenceInfo> refList = this.hpDependeciesDict[refInfo.HP];
                            refList.Add(refInfo);
                        }
                    }

                    if (refInfo.Current != null)
                    {
                        if (!this.currentDependeciesDict.ContainsKey(refInfo.Current))
                        {
                            List<ReferenceInfo> refList = new List<ReferenceInfo>();
                            if (refInfo.Current != DEFAULT_ALL)
                            {
                                refList.Add(refInfo);
                            }
                            this.currentDependeciesDict.Add(refInfo.Current, refList);
                        }
                        else
                        {
                            List<ReferenceInfo> refList = this.currentDependeciesDict[refInfo.Current];
                            refList.Add(refInfo);
                        }

                    }

                    // Each HP is mapped to the Power of the first reference that reaches the
                    // relevant map. References rated "500...690V" three-phase go to
                    // hpKwMapping690Dict. Example: HP "10" with Power "7.5" on such a reference
                    // gives the 690V entry "10" to "7.5".
                    if (refInfo.HP != null)
                    {
                        if (!this.hpKwMapping690Dict.ContainsKey(refInfo.HP) && refInfo.ThreePhase.Equals("500...690V"))
                        {
                            this.hpKwMapping690Dict.Add(refInfo.HP, refInfo.Power);
                        }
                        else if (!this.hpKwMappingDict.ContainsKey(refInfo.HP))
                        {
                            this.hpKwMappingDict.Add(refInfo.HP, refInfo.Power);
                        }
                    }
                }

                // The combo lists come from the index keys, so each distinct value appears once,
                // and the "All.." placeholder appears if any reference carried it.
                foreach (string powerKey in this.powerDependeciesDict.Keys)
                {
                    powerList.Add(powerKey);
                }

                foreach (string voltageKey in this.voltageSinglePhaseDependeciesDict.Keys)
                {
                    singlePhasevoltageList.Add(voltageKey);
                }

                foreach (string voltageKey in this.voltageThreePhaseDependeciesDict.Keys)
                {
                    threePhasevoltageList.Add(voltageKey);
                }

                foreach (string hpKey in this.hpDependeciesDict.Keys)
                {
                    hpList.Add(hpKey);
                }

                foreach (string currentKey in this.currentDependeciesDict.Keys)
                {
                    currentList.Add(currentKey);
                }
            }
        }

        /// <summary>
        /// On selecting family sets the new dependacies in power, current , voltage comboboxes
        /// and returns the final reference list used in populated in reference combo for DriveId change in Family
        /// </summary>
        /// <param name="selectedFamily"></param>
        /// <param name="selectedVoltage"></param>
        /// <param name="selectedVoltageOption"></param>
        /// <param name="selectedPower"></param>
        /// <param name="selectedPowerOption"></param>
        /// <param name="selectedCurrent"></param>
        /// <returns></returns>
        public List<ReferenceInfo> SetFilterForFamily(string selectedSeries, string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption, string selectedCurrent)
        {
            List<ReferenceInfo> refFilterInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();
            List<FamilyFirmWareReferenceInfo> refInfoSeriesList = new List<FamilyFirmWareReferenceInfo>();

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    if (refInfoCollection.Series == selectedSeries)
                    {
                        refInfoSeriesList.Add(refInfoCollection);
                    }
                }

                foreach (FamilyFirmWareReferenceInfo refInfoCollection in refInfoSeriesList)
                {
                    if (refInfoCollection.Family == selectedFamily)
                    {
                        refInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                    }
                }
            } 

            // A null option fails both the empty test and the named tests, so the voltage list
            // stays empty and so does the final result.
            if (selectedVoltageOption != null && selectedVoltageOption == string.Empty)
            {
                refVoltageFilterInfoList = refInfoList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }

            if (selectedPowerOption != null && selectedPowerOption == string.Empty)
            {
                refPowerFilterInfoList = refVoltageFilterInfoList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    // Inside the Power and HP branches, an empty selectedPower still lets every
                    // reference through.
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }

            // An empty current returns the power-filtered list as it stands, while null keeps only
            // references whose Current is also null.
            if (selectedCurrent != null && selectedCurrent == string.Empty)
            {
                return refPowerFilterInfoList;
            }
            else
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.Current == selectedCurrent)
                    {
                        refFilterInfoList.Add(refInfo);
                    }
                }
            }

            return refFilterInfoList;
        }

        /// <summary>
        /// On selecting power sets the new dependacies in family, current , voltage comboboxes
        /// and returns the final reference list used in populated in reference combo for DriveId change in Power
        /// </summary>
        /// <param name="selectedFamily"></param>
        /// <param name="selectedVoltage"></param>
        /// <param name="selectedVoltageOption"></param>
        /// <param name="selectedPower"></param>
        /// <param name="selectedPowerOption"></param>
        /// <param name="selectedCurrent"></param>
        /// <returns></returns>
        public List<ReferenceInfo> SetReferencesBasedOnPower(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower, string selectedPowerOption,
            string selectedCurrent, string selectedIP, string selectedBrickInfo="")
        {
            List<ReferenceInfo> refFamilyList = new List<ReferenceInfo>();
            List<ReferenceInfo> refCurrentList = new List<ReferenceInfo>();
            List<ReferenceInfo> refVoltageList = new List<ReferenceInfo>();
            List<ReferenceInfo> refPowerInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refIpList = new List<ReferenceInfo>();
            List<ReferenceInfo> refBrickList = new List<ReferenceInfo>();

            if (selectedPowerOption == "Power" && this.powerDependeciesDict.ContainsKey(selectedPower))
            {
                refPowerInfoList = this.powerDependeciesDict[selectedPower];
            }
            else if (selectedPowerOption == "HP" && this.hpDependeciesDict.ContainsKey(selectedPower))
            {
                refPowerInfoList = this.hpDependeciesDict[selectedPower];
            }            

            if (refPowerInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refPowerInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refFamilyList.Add(refInfo);
                    }
                }
            }

            // IP is applied before current. Each stage copies into a new list, so the index lists
            // themselves are never changed.
            foreach (ReferenceInfo refInfo in refFamilyList)
            {
                if (refInfo.IP == selectedIP || selectedIP == string.Empty)
                {
                    refIpList.Add(refInfo);
                }
            }

            foreach (ReferenceInfo refInfo in refIpList)
            {
                if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                {
                    refCurrentList.Add(refInfo);
                }
            }

            // The brick count is turned back into a PWIC through GetPwicFromInvBricks. When no
            // PWIC has that count, the returned empty string lets every reference pass.
            if (string.IsNullOrEmpty(selectedBrickInfo))
            {
                refBrickList = refCurrentList;
            }
            else
            {
                string pwic = GetPwicFromInvBricks(selectedBrickInfo);
                foreach (ReferenceInfo refInfo in refCurrentList)
                {
                    if (refInfo.PWIC == pwic || pwic == string.Empty)
                    {
                        refBrickList.Add(refInfo);
                    }
                }
            }

            // Voltage is applied last here. A null option matches none of the branches and returns
            // the empty voltage list.
            if (selectedVoltageOption == string.Empty)
            {
                return refBrickList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in refBrickList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        refVoltageList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in refBrickList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        refVoltageList.Add(refInfo);
                    }
                }
            }

            return refVoltageList;
        }

        /// <summary>
        /// Returns the firmware versions available for the selected family
        /// </summary>
        /// <param name="selectedFamily"></param>
        /// <returns></returns>
        public List<string> SetFirmwareVersionsBasedOnFamily(string selectedFamily)
        {
            //PopulateFirmwareVersions to populate dependacies
            List<string> tempFirmwareList = new List<string>();
            PopulateFirmwareVersions("", ref tempFirmwareList);

            if (this.firmwareDependeciesDict.ContainsKey(selectedFamily))
            {
                return firmwareDependeciesDict[selectedFamily];
            }
            else
            {
                return tempFirmwareList;
            }

        }

        /// <summary>
        /// Concatenates the references of every entry whose Series equals series, without
        /// deduplication. The catalogue must already be loaded.
        /// </summary>
        public List<ReferenceInfo> GetReferenceListBasedOnSeries(string series)
        {
            List<ReferenceInfo> refFilterInfoList = new List<ReferenceInfo>();

            foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                if (refInfoCollection.Series == series)
                {
                    refFilterInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                }
            }

            return refFilterInfoList;
        }

        /// <summary>
        /// Reads the catalogue directly. It takes entries of selectedSeries whose FirmWareVersion
        /// equals selectedFwVersion or lists it among its '|' parts, then filters their references
        /// by family, current, voltage and power. Each stage runs only when the previous one
        /// produced references, so an empty stage ends with an empty result.
        /// </summary>
        public List<ReferenceInfo> SetReferencesBasedOnFirmware(string selectedFamily, string selectedFwVersion, string selectedVoltage, string selectedVoltageOption, 
            string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedSeries)
        {
            List<ReferenceInfo> refInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refInfoFamilyList = new List<ReferenceInfo>();
            List<ReferenceInfo> refInfoCurrentList = new List<ReferenceInfo>();
            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();
            List<FamilyFirmWareReferenceInfo> refInfoSeriesList = new List<FamilyFirmWareReferenceInfo>();

            foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
            {
                if (refInfoCollection.Series == selectedSeries)
                {
                    refInfoSeriesList.Add(refInfoCollection);
                }
            }

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo refInfoCollection in refInfoSeriesList)
                {
                    if (refInfoCollection.FirmWareVersion == selectedFwVersion)
                    {
                        refInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                    }
                    else if (refInfoCollection.FirmWareVersion.Contains("|") && Array.IndexOf(refInfoCollection.FirmWareVersion.Split('|'), selectedFwVersion) >= 0)
                    {
                        refInfoList.AddRange(refInfoCollection.ReferenceInfoCollection);
                    }
                }
            }

            if (refInfoList != null && refInfoList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refInfoFamilyList.Add(refInfo);
                    }
                }
            }

            if (refInfoFamilyList != null && refInfoFamilyList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in refInfoFamilyList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        refInfoCurrentList.Add(refInfo);
                    }
                }
            }

            if (refInfoCurrentList.Count > 0)
            {
                // An empty option takes the single-phase branch. An empty voltage then passes
                // everything, while a non-empty voltage is compared with SinglePhase.
                if (selectedVoltageOption == "SinglePhase" || selectedVoltageOption == string.Empty)
                {
                    foreach (ReferenceInfo refInfo in refInfoCurrentList)
                    {
                        if (refInfo.SinglePhase == selectedVoltage || selectedVoltage == string.Empty)
                        {
                            refVoltageFilterInfoList.Add(refInfo);
                        }
                    }
                }
                else if (selectedVoltageOption == "ThreePhase" || selectedVoltageOption == string.Empty)
                {
                    foreach (ReferenceInfo refInfo in refInfoCurrentList)
                    {
                        if (refInfo.ThreePhase == selectedVoltage || selectedVoltage == string.Empty)
                        {
                            refVoltageFilterInfoList.Add(refInfo);
                        }
                    }
                }
            }

            if (refVoltageFilterInfoList.Count > 0)
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    // The three power tests are separate ifs. The option can equal only one of "",
                    // "HP" and "Power", so each reference is added at most once.
                    if (selectedPowerOption == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                    if (selectedPowerOption == "HP")
                    {
                        if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                        {
                            refPowerFilterInfoList.Add(refInfo);
                        }
                    }

                    if (selectedPowerOption == "Power")
                    {
                        if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                        {
                            refPowerFilterInfoList.Add(refInfo);
                        }
                    }
                }
            }
            return refPowerFilterInfoList;
        }

        /// <summary>
        /// Starts from the single-phase or three-phase voltage index entry, then narrows by family,
        /// current, power and IP, with empty selections meaning no constraint. This path has no
        /// brick filter. An unknown voltage or an option other than the two phases starts from an
        /// empty list.
        /// </summary>
        public List<ReferenceInfo> SetReferencesBasedOnVoltage(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower,
            string selectedPowerOption, string selectedCurrent, string selectedIp)
        {
            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refFamilyList = new List<ReferenceInfo>();
            List<ReferenceInfo> refInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();

            if (selectedVoltageOption == "SinglePhase" && this.voltageSinglePhaseDependeciesDict.ContainsKey(selectedVoltage))
            {
                refInfoList = this.voltageSinglePhaseDependeciesDict[selectedVoltage];
            }
            else if (selectedVoltageOption == "ThreePhase" && this.voltageThreePhaseDependeciesDict.ContainsKey(selectedVoltage))
            {
                refInfoList = this.voltageThreePhaseDependeciesDict[selectedVoltage];
            }

            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refFamilyList.Add(refInfo);
                    }
                }
            }

            foreach (ReferenceInfo refInfo in refFamilyList)
            {
                if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                {
                    refVoltageFilterInfoList.Add(refInfo);
                }
            }

            // An empty power option reuses the current-filtered list as it is. An unrecognised
            // option leaves the list empty, which empties the result.
            if (selectedPowerOption == string.Empty)
            {
                refPowerFilterInfoList = refVoltageFilterInfoList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }

            // IP is applied last. An empty selectedIp keeps every remaining reference.
            List<ReferenceInfo> refBrickList = new List<ReferenceInfo>();
            if (refPowerFilterInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.IP == selectedIp || selectedIp == string.Empty)
                    {
                        refBrickList.Add(refInfo);
                    }
                }
            }
            return refBrickList;
        }

        /// <summary>
        /// Starts from the current index entry, then narrows by family, power, voltage, IP and
        /// brick count. selectedCurrent must not be null, because ContainsKey throws on a null key.
        /// An empty string finds an entry only if some reference had an empty Current.
        /// </summary>
        public List<ReferenceInfo> SetReferencesBasedOnCurrent(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower,
            string selectedPowerOption, string selectedCurrent, string selectedIp, string selectedBrickInfo="")
        {
            List<ReferenceInfo> refFamilyList = new List<ReferenceInfo>();
            List<ReferenceInfo> refInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();
            List<ReferenceInfo> refBrickList = new List<ReferenceInfo>();

            if (this.currentDependeciesDict.ContainsKey(selectedCurrent))
            {
                refInfoList = this.currentDependeciesDict[selectedCurrent];
            }

            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refFamilyList.Add(refInfo);
                    }
                }
            }

            if (selectedPowerOption == string.Empty)
            {
                refPowerFilterInfoList = refFamilyList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }

            // Voltage is applied after power here, the reverse of SetFilterForFamily. Each stage
            // is an independent equality test, so the order does not change which references
            // survive.
            if (selectedVoltageOption == string.Empty)
            {
                refVoltageFilterInfoList = refPowerFilterInfoList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refInfoListIpFiler = new List<ReferenceInfo>();
            if (refVoltageFilterInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.IP == selectedIp || selectedIp == string.Empty)
                    {
                        refInfoListIpFiler.Add(refInfo);
                    }
                }
            }


            // An empty or null brick count skips the PWIC step, so the IP-filtered list is
            // returned unchanged.
            if (string.IsNullOrEmpty(selectedBrickInfo))
            {
                refBrickList = refInfoListIpFiler;
            }
            else
            {
                string pwic = GetPwicFromInvBricks(selectedBrickInfo);
                foreach (ReferenceInfo refInfo in refInfoListIpFiler)
                {
                    if (refInfo.PWIC == pwic || pwic == string.Empty)
                    {
                        refBrickList.Add(refInfo);
                    }
                }
            }

            return refBrickList;
        }

        /// <summary>
        /// This is the only index lookup that checks its dictionary for null, so before any
        /// Populate call it returns an empty list when no brick count is given. selectedCountry
        /// must not be null. After the country entry, the stages run through family, power,
        /// voltage, current, IP and brick count.
        /// </summary>
        public List<ReferenceInfo> SetReferencesBasedOnCountryStandard(string selectedFamily, string selectedVoltage, string selectedVoltageOption, string selectedPower,
                    string selectedPowerOption, string selectedCurrent, string selectedIp, string selectedCountry, string selectedBrickInfo="")
        {
            List<ReferenceInfo> refCountryInfoList = new List<ReferenceInfo>();
            if (this.countryStdDependeciesDict != null && this.countryStdDependeciesDict.ContainsKey(selectedCountry))
            {
                refCountryInfoList = this.countryStdDependeciesDict[selectedCountry];
            }

            List<ReferenceInfo> refFamilyList = new List<ReferenceInfo>();
            if (refCountryInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refCountryInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refFamilyList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();
            if (selectedPowerOption == string.Empty)
            {
                refPowerFilterInfoList = refFamilyList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            if (selectedVoltageOption == string.Empty)
            {
                refVoltageFilterInfoList = refPowerFilterInfoList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refCurrentFilterInfoList = new List<ReferenceInfo>();
            if (refVoltageFilterInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        refCurrentFilterInfoList.Add(refInfo);
                    }
                }
            }

            // IP filtering happens after current. An empty selectedIp keeps every remaining
            // reference.
            List<ReferenceInfo> refIpList = new List<ReferenceInfo>();
            if (refCurrentFilterInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refCurrentFilterInfoList)
                {
                    if (refInfo.IP == selectedIp || selectedIp == string.Empty)
                    {
                        refIpList.Add(refInfo);
                    }
                }
            }
            // The brick count is resolved to a single PWIC. An unmatched count gives an empty PWIC
            // and lets every reference through.
            List<ReferenceInfo> refBrickList = new List<ReferenceInfo>();
            if (string.IsNullOrEmpty(selectedBrickInfo))
            {
                refBrickList = refIpList;
            }
            else
            {
                string pwic = GetPwicFromInvBricks(selectedBrickInfo);
                foreach (ReferenceInfo refInfo in refIpList)
                {
                    if (refInfo.PWIC == pwic || pwic == string.Empty)
                    {
                        refBrickList.Add(refInfo);
                    }
                }
            }

            return refBrickList;
        }

        /// <summary>
        /// Starts from the IP index entry and narrows by family, power, voltage, current and brick
        /// count. ipDependeciesDict must exist and selectedIp must be non-null, because the lookup
        /// has no guard. An IP that was never indexed, including an empty one, starts from an empty
        /// list.
        /// </summary>
        public List<ReferenceInfo> SetReferencesBasedOnIp(string selectedFamily, string selectedVoltage, string selectedVoltageOption,
            string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp, string selectedBrickInfo = "")
        {
            List<ReferenceInfo> refIpInfoList = new List<ReferenceInfo>();

            if (this.ipDependeciesDict.ContainsKey(selectedIp))
            {
                refIpInfoList = this.ipDependeciesDict[selectedIp];
            }

            List<ReferenceInfo> refFamilyList = new List<ReferenceInfo>();
            if (refIpInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refIpInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refFamilyList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();
            if (selectedPowerOption == string.Empty)
            {
                refPowerFilterInfoList = refFamilyList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            if (selectedVoltageOption == string.Empty)
            {
                refVoltageFilterInfoList = refPowerFilterInfoList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refCurrentFilterInfoList = new List<ReferenceInfo>();
            if (refVoltageFilterInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        refCurrentFilterInfoList.Add(refInfo);
                    }
                }
            }

            // As in the other filters, the brick step runs only for a non-empty count, and an
            // unmatched count is treated as no constraint.
            List<ReferenceInfo> refBrickList = new List<ReferenceInfo>();
            if (string.IsNullOrEmpty(selectedBrickInfo))
            {
                refBrickList = refCurrentFilterInfoList;
            }
            else
            {
                string pwic = GetPwicFromInvBricks(selectedBrickInfo);
                foreach (ReferenceInfo refInfo in refCurrentFilterInfoList)
                {
                    if (refInfo.PWIC == pwic || pwic == string.Empty)
                    {
                        refBrickList.Add(refInfo);
                    }
                }
            }

            return refBrickList;
        }

        /// <summary>
        /// Collects the firmware versions of every catalogue entry whose ReferenceInfoCollection
        /// contains refInfo, as decided by that collection's Contains and the equality of
        /// ReferenceInfo. Multi-version strings are split on '|' into separate versions.
        /// </summary>
        public List<string> GetFirmWareListForReference(ReferenceInfo refInfo)
        {
            List<string> firmwareList = new List<string>();

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    if (refInfoCollection.ReferenceInfoCollection.Contains(refInfo))
                    {
                        if (refInfoCollection.FirmWareVersion.Contains("|"))
                        {
                            string[] strValues = refInfoCollection.FirmWareVersion.Split('|');

                            for(int i = 0; i < strValues.Length; i++)
                            {
                                firmwareList.Add(strValues[i]);
                            }
                        }
                        else
                        {
                            firmwareList.Add(refInfoCollection.FirmWareVersion);
                        }
                    }
                }
            }


            return firmwareList;
        }

        /// <summary>
        /// Reverse lookup in hpKwMappingDict. It scans every pair and keeps the last HP whose Power
        /// equals the given kW text, because the loop has no break. Example: with pairs "10" to
        /// "7.5" and "10.5" to "7.5", it returns whichever key is enumerated later. It returns an
        /// empty string before any Populate call or when nothing matches.
        /// </summary>
        public string TogglekWtoHp(string selectedPowerUnit)
        {
            string result = string.Empty;

            if (this.hpKwMappingDict != null)
            {
                foreach (KeyValuePair<string, string> kvp in this.hpKwMappingDict)
                {
                    if (kvp.Value == selectedPowerUnit)
                    {
                        result = kvp.Key;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Direct lookup of the Power recorded for an HP key, or an empty string when the key is
        /// unknown. selectedPowerUnit must not be null, because ContainsKey throws on a null key.
        /// </summary>
        public string ToggleHPtokW(string selectedPowerUnit)
        {
            string result = string.Empty;

            if (this.hpKwMappingDict != null)
            {
                if(this.hpKwMappingDict.ContainsKey(selectedPowerUnit))
                result = this.hpKwMappingDict[selectedPowerUnit];
            }

            return result;
        }

        /// <summary>
        /// Performs the same reverse scan as TogglekWtoHp, with the last match winning, but over
        /// the map built only from "500...690V" three-phase references.
        /// </summary>
        public string TogglekWtoHp690V(string selectedPowerUnit)
        {
            string result = string.Empty;

            if (this.hpKwMapping690Dict != null)
            {
                foreach (KeyValuePair<string, string> kvp in this.hpKwMapping690Dict)
                {
                    if (kvp.Value == selectedPowerUnit)
                    {
                        result = kvp.Key;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Direct HP-to-Power lookup in the 500...690V map. It returns an empty string for an
        /// unknown HP or before any Populate call.
        /// </summary>
        public string ToggleHPtokW690V(string selectedPowerUnit)
        {
            string result = string.Empty;

            if (this.hpKwMapping690Dict != null)
            {
                if(this.hpKwMapping690Dict.ContainsKey(selectedPowerUnit))
                result = this.hpKwMapping690Dict[selectedPowerUnit];
            }

            return result;
        }

        /// <summary>
        /// Builds a firmware list for a set of references, headed by the "All.." placeholder so the
        /// combo offers an all choice. Placeholder references are skipped. An entry's versions,
        /// split on '|', are added when the entry contains a listed reference, and each version is
        /// kept once.
        /// </summary>
        public List<string> GetFirmWareListForReference(List<ReferenceInfo> listReferenceInfo)
        {
            List<string> firmwareList = new List<string>();
            if (!firmwareList.Contains(DEFAULT_ALL))
            {
                firmwareList.Add(DEFAULT_ALL);
            }

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo refInfoCollection in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    foreach (ReferenceInfo refInfo in listReferenceInfo)
                    {
                        // The check on Reference keeps placeholder rows from pulling in the
                        // firmware of whichever entries also hold them.
                        if (refInfo.Reference != DEFAULT_ALL && refInfoCollection.ReferenceInfoCollection.Contains(refInfo))
                        {
                            if (refInfoCollection.FirmWareVersion.Contains("|"))
                            {
                                string[] strValues = refInfoCollection.FirmWareVersion.Split('|');

                                for (int i = 0; i < strValues.Length; i++)
                                {
                                    if (!firmwareList.Contains(strValues[i]))
                                    {
                                        firmwareList.Add(strValues[i]);
                                    }
                                }
                            }
                            else if(!firmwareList.Contains(refInfoCollection.FirmWareVersion))
                            {
                                firmwareList.Add(refInfoCollection.FirmWareVersion);
                            }
                        }
                    }
                }
            }

            return firmwareList;
        }

        /// <summary>
        /// Maps a PWIC to its brick count text as computed in PopulatePwicDependencies, for example
        /// "13" to "3". It returns an empty string for a null, empty or unseen PWIC.
        /// pwicInvBrickMappingDict must exist when pwic is non-empty.
        /// </summary>
        public string GetNoOfInvBricks(string pwic)
        {
            if (!string.IsNullOrEmpty(pwic) && this.pwicInvBrickMappingDict.ContainsKey(pwic))
            {
                return this.pwicInvBrickMappingDict[pwic];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Inverse of GetNoOfInvBricks: it returns the first PWIC in the dictionary's enumeration
        /// whose count equals noInvBricks and stops there. Several PWIC codes can share a count
        /// ("3" and "5" both give "2"), so callers filtering by count see only the references of
        /// the one PWIC returned. Empty input or no match gives an empty string.
        /// </summary>
        public string GetPwicFromInvBricks(string noInvBricks)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(noInvBricks))
            {
                foreach (KeyValuePair<string, string> kvp in this.pwicInvBrickMappingDict)
                {
                    if(kvp.Value == noInvBricks)
                    {
                        result = kvp.Key;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from the references grouped under the PWIC that GetPwicFromInvBricks finds for
        /// selectedBrickInfo, then narrows by family, power, voltage and current. An empty or
        /// unmatched count gives an empty PWIC. That is never a key, because
        /// PopulatePwicDependencies skips empty PWIC values, so the result is empty.
        /// </summary>
        public List<ReferenceInfo> SetReferencesBasedOnInvBrick(string selectedFamily, string selectedVoltage, string selectedVoltageOption,
            string selectedPower, string selectedPowerOption, string selectedCurrent, string selectedIp, string selectedBrickInfo)
        {
            List<ReferenceInfo> refInfoList = new List<ReferenceInfo>();
            string pwic = GetPwicFromInvBricks(selectedBrickInfo);            
            if (this.pwicDependeciesDict.ContainsKey(pwic))
            {
                refInfoList = this.pwicDependeciesDict[pwic];
            }

            List<ReferenceInfo> refFamilyList = new List<ReferenceInfo>();
            if (refInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refInfoList)
                {
                    if (refInfo.Family == selectedFamily || selectedFamily == string.Empty)
                    {
                        refFamilyList.Add(refInfo);
                    }
                }
            }

            List<ReferenceInfo> refPowerFilterInfoList = new List<ReferenceInfo>();
            if (selectedPowerOption == string.Empty)
            {
                refPowerFilterInfoList = refFamilyList;
            }
            else if (selectedPowerOption == "Power")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.Power == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedPowerOption == "HP")
            {
                foreach (ReferenceInfo refInfo in refFamilyList)
                {
                    if (refInfo.HP == selectedPower || selectedPower == string.Empty)
                    {
                        refPowerFilterInfoList.Add(refInfo);
                    }
                }
            }

            // Voltage follows power here. An empty option passes the power-filtered list through,
            // and an unknown option empties it.
            List<ReferenceInfo> refVoltageFilterInfoList = new List<ReferenceInfo>();
            if (selectedVoltageOption == string.Empty)
            {
                refVoltageFilterInfoList = refPowerFilterInfoList;
            }
            else if (selectedVoltageOption == "SinglePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.SinglePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }
            else if (selectedVoltageOption == "ThreePhase")
            {
                foreach (ReferenceInfo refInfo in refPowerFilterInfoList)
                {
                    if (refInfo.ThreePhase == selectedVoltage)
                    {
                        refVoltageFilterInfoList.Add(refInfo);
                    }
                }
            }

            // Current is the final stage. An empty selectedCurrent keeps every reference that
            // survived the earlier filters.
            List<ReferenceInfo> refCurrentFilterInfoList = new List<ReferenceInfo>();

            if (refVoltageFilterInfoList != null)
            {
                foreach (ReferenceInfo refInfo in refVoltageFilterInfoList)
                {
                    if (refInfo.Current == selectedCurrent || selectedCurrent == string.Empty)
                    {
                        refCurrentFilterInfoList.Add(refInfo);
                    }
                }
            }

            return refCurrentFilterInfoList;
        }
    }
}

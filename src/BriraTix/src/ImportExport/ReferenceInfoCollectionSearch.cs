/*
 * Finds ReferenceInfo entries in a reference filter XML file, which is read and deserialized on
 * the first call to either public method. PopulateReferences returns the references whose NCV,
 * VCAL and family match the arguments, keyed by Reference. PopulateValueByRef returns a single
 * entry by its Reference string. The kernel passed on that first call resolves the file path, and
 * the file is extracted first when the data folder is zipped.
 */
using System;
using System.IO;
using System.Text;
using Ionic.Zip;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using ArchitectureLayer.Architecture;
using MiviRia.TopologyPanel;

namespace BriraTix.src.ImportExport
{
    class ReferenceInfoCollectionSearch
    {
        /// <summary>
        /// A relative path that the kernel turns into a full data path.
        /// </summary>
        private const string _ReferenceFilterConfigurationFilePath = @"data\TopologyFiles\ReferenceFilterConfiguration.xml";
        private IKernel kernel;
        public FamilyFirmwareReferenceInfoCollection FamilyFirmWareReferenceInfoMapping { get; set; }
        /// <summary>
        /// Rebuilt from scratch on every PopulateReferences call, grouping references under each
        /// firmware version.
        /// </summary>
        private Dictionary<string, List<ReferenceInfo>> firmwareAndReferences;

        private ReferenceInfo selectedReference;
        

        /// <summary>
        /// Null until the first load is attempted; once set, neither public method reads the file
        /// again.
        /// </summary>
        private Dictionary<string, ReferenceInfo> allReferences;
        public Dictionary<string, ReferenceInfo> PopulateReferences(IKernel outkernel, string sourceNcv, string sourceFamily, string sourceVcal)
        {
            firmwareAndReferences = new Dictionary<string, List<ReferenceInfo>>();
            Dictionary<string, ReferenceInfo> references = new Dictionary<string, ReferenceInfo>();
            // The cache is created before loading, so a failed or empty load is not retried on
            // later calls.
            if (allReferences == null)
            {
                allReferences = new Dictionary<string, ReferenceInfo>();
                if (outkernel != null)
                {
                    // A null kernel keeps any kernel stored earlier. With none stored,
                    // LoadReferenceInformation returns an empty path and nothing is loaded.
                    kernel = outkernel;
                }
                string filePath = LoadReferenceInformation();
                LoadReferences(filePath);
            }

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo familyFirmwareInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    // Entries sharing a firmware version merge into one list. A null
                    // FirmWareVersion makes the Dictionary calls throw ArgumentNullException.
                    if (!firmwareAndReferences.ContainsKey(familyFirmwareInfo.FirmWareVersion))
                    {
                        firmwareAndReferences.Add(familyFirmwareInfo.FirmWareVersion, new List<ReferenceInfo>());
                    }
                    firmwareAndReferences[familyFirmwareInfo.FirmWareVersion].AddRange(familyFirmwareInfo.ReferenceInfoCollection);

                    //Preparing the references based on FirmwareVersion,VCAL,Family and NCV.    
                    foreach (ReferenceInfo refInfo in familyFirmwareInfo.ReferenceInfoCollection)
                    {
                        // The first entry with a given Reference string wins, and later duplicates
                        // are ignored.
                        if (!allReferences.ContainsKey(refInfo.Reference))
                        {
                            allReferences.Add(refInfo.Reference, refInfo);
                        }                        
                    }

                    // The whole cache is filtered after each firmware entry, and ContainsKey
                    // prevents re-adding. With two entries, a match found in the first pass is
                    // seen again in the second but kept once.
                    foreach (KeyValuePair<string, ReferenceInfo> keyValPair in allReferences)
                    {
                        if (keyValPair.Value.NCV == sourceNcv && keyValPair.Value.VCAL == sourceVcal && keyValPair.Value.Family == sourceFamily &&
                            !references.ContainsKey(keyValPair.Key))
                        {
                            references.Add(keyValPair.Key, keyValPair.Value);
                        }
                    }
                }
            }

            return references;
        } 

        /// <summary>
        /// Returns an empty string when no kernel is available or when path lookup or extraction
        /// throws, because the exception is swallowed.
        /// </summary>
        private string LoadReferenceInformation()
        {
            string filePath = string.Empty;
            try
            {
                if (kernel != null)
                {
                    filePath = kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);
                    if (kernel != null && kernel.FilesManager.DataFolderZipped)
                    {
                        // For a zipped data folder, the file is extracted and the first returned
                        // path is used.
                        filePath = kernel.FilesManager.ExtractFileToIsoLatedStorage(filePath)[0];
                    }
                }          
            }
            catch (Exception)
            {                
            }
            return filePath;
        }

        private void LoadReferences(string filePath)
        {
            // An empty path means no file, so the mapping keeps its previous value.
            if (filePath != string.Empty)
            {
                XmlSerializer serialiser = new XmlSerializer(typeof(FamilyFirmwareReferenceInfoCollection));
                TextReader reader = new StreamReader(filePath, System.Text.Encoding.UTF8);
                FamilyFirmWareReferenceInfoMapping = serialiser.Deserialize(reader) as FamilyFirmwareReferenceInfoCollection;
                reader.Close();
            }
        }

        /// <summary>
        /// Uses the same lazy load, but never fills allReferences. It searches the deserialized
        /// mapping in file order and returns the first entry whose Reference equals the argument,
        /// or null when none matches.
        /// </summary>
        public ReferenceInfo PopulateValueByRef(IKernel outKernel, string reference)
        {
            ReferenceInfo refinfo = null;
            if (allReferences == null)
            {
                allReferences = new Dictionary<string, ReferenceInfo>();
                if (outKernel != null)
                {
                    kernel = outKernel;
                }
                string filePath = LoadReferenceInformation();
                LoadReferences(filePath);
            }

            if (FamilyFirmWareReferenceInfoMapping != null)
            {
                foreach (FamilyFirmWareReferenceInfo familyFirmwareInfo in FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj)
                {
                    refinfo = familyFirmwareInfo.ReferenceInfoCollection.FirstOrDefault(x => x.Reference == reference);
                    if (refinfo != null)
                        break;
                }
            }

            return refinfo;
        }
    }
}

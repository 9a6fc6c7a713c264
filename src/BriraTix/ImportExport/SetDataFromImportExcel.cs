/*
 * Imports a spreadsheet export whose byte array holds a header of sizes, an info block with
 * reference and firmware version, and a data text. DoExecute parses these parts and looks up the
 * reference to fill the topology attributes. It then sets the family code and a supported firmware
 * version, applies the topology, and hands the data text to the first sub-device's
 * ImportDataFromExcelService.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Schema;


using ArchitectureLayer.Services;


using RENLAVO.SysDev.Architecture;

using MiviRia.TopologyPanel;
using BriraTix.Identification;
using BriraTix.src.ImportExport;
using System.Xml;
using XmlAttribute = System.Xml.XmlAttribute;
using CommonDtmShared;

namespace BriraTix.ImportExport
{
    /// <summary>     
    /// Imports the data of a spreadsheet export into the system device
    /// </summary>
    internal class SetDataFromImportExcel : SynchronousService
    {        
        #region Data

        // Kernel & Relationships
        private readonly SystemDeviceBrick _systemDevice;

        //Helper Tool
        HelperTool _helperTool;

        /// <summary>
        /// First sub-device, taken after the topology is applied; the Excel import service runs on
        /// it.
        /// </summary>
        private IDeviceBrick _deviceBrick;
        private IdentificationTools _identificationTools;
        #endregion

        #region Constructor & Public Methods

        /// <summary>
        /// The owner must be a SystemDeviceBrick, or the cast throws.
        /// </summary>
        public SetDataFromImportExcel(IServiceOwner serviceOwner)
            : base("SetDataFromImportExcel", serviceOwner)
        {
            _systemDevice = (SystemDeviceBrick)serviceOwner;
            _helperTool = new HelperTool(_systemDevice);
            _identificationTools = new IdentificationTools(_systemDevice);
        }

        // Execute.
        // Import the data of a spreadsheet export
        // arguments[0] = data of file containing all files exported
        protected override object[] DoExecute(params object[] arguments)
        {
            #region Variables

            // True once a non-empty array was parsed through to the end, whether or not the
            // reference was found.
            bool bExecute = false;
            #endregion

            #region Case of not null byte aray
            if (arguments != null && arguments.Length != 0)
            {
                byte[] dataOfIniFile = arguments[0] as byte[];
                var dataOfFile = dataOfIniFile;
                if (dataOfIniFile != null && dataOfIniFile.Length != 0)
                {
                    int headerArrayCount;
                    // The count is one ASCII digit, so 0 to 9 fields; a non-digit parses as 0.
                    int.TryParse(Encoding.ASCII.GetString(new byte[] { dataOfFile[0] }), out headerArrayCount);

                    int index = 1;
                    List<int> headerArray = new List<int>();
                    // Each field is a length byte followed by that many ASCII digits. Example:
                    // bytes 02 '1' '4' read 14 and move index past all three bytes.
                    for (int i = 0; i < headerArrayCount; i++)
                    {
                        byte[] paramsize = new byte[dataOfFile[index]];
                        int fieldEnd = index + dataOfFile[index];
                        Array.Copy(dataOfFile, index + 1, paramsize, 0, dataOfFile[index]);
                        headerArray.Add(int.Parse(Encoding.ASCII.GetString(paramsize)));
                        index = fieldEnd + 1;
                    }

                    // Field 0 is the size of the info block right after the header, split on '|'
                    // into reference and firmware version. Field 1 is the size of the data text
                    // that follows it.
                    byte[] filedata = new byte[headerArray[0]];
                    Array.Copy(dataOfFile, index, filedata, 0, headerArray[0]);
                    String[] fileInfo = Encoding.ASCII.GetString(filedata).Split('|');
                    String refrence = fileInfo[0];
                    String fwVersion = fileInfo[1];

                    filedata = new byte[headerArray[1]];
                    Array.Copy(dataOfFile, index + headerArray[0], filedata, 0, headerArray[1]);
                    String fileData = Encoding.ASCII.GetString(filedata);

                    if (dataOfFile.Length != 0)
                    {
                        _systemDevice.PrepareForEditTopology(true);
                        //Run the method to find all matching references first

                        #region Process to adjust all the attributes within the Topology Panel in order to get all matching references from Ref DB.

                        ReferenceInfoCollectionSearch referenceInfoCollection = new ReferenceInfoCollectionSearch();
                        try
                        {
                            // Any exception here, such as a failed lookup or an empty firmware
                            // list, skips the remaining attribute updates, but the topology is
                            // still applied.
                            ReferenceInfo referenceInfo = referenceInfoCollection.PopulateValueByRef(_systemDevice.Kernel, refrence);
                            Dictionary<string, ReferenceInfo> matchingReferences = new Dictionary<string, ReferenceInfo>();
                            matchingReferences.Add(referenceInfo.Reference, referenceInfo);
                            if (matchingReferences.Count != 0)
                            {
                                // assign the references (and parametrers values) to all the relevant attributes
                                _helperTool.SetAttributeValue(matchingReferences, true);
                                string family = referenceInfo.Family;
                                ushort pwtValue = 4;

                                // 4 is kept for families that GetPwtValue does not list.
                                pwtValue = GetPwtValue(family, pwtValue);
                                _helperTool.UpdateFamilyInfo(pwtValue);
                                // "IEXX" is appended before matching against the supported list.
                                // Example: "2.1" becomes "2.1IEXX".
                                string firmwareVersion = fwVersion + "IEXX";
                                List<String> supportedFirmwareList
                                            = _identificationTools.GetSupportedFirmwareList();
                                if (supportedFirmwareList.Contains(firmwareVersion))
                                {
                                    if (!String.IsNullOrEmpty(firmwareVersion))
                                        _helperTool.SetAttributeValue("Firmware Version", firmwareVersion, true);
                                }
                                else
                                {
                                    // An unsupported version falls back to the last entry after
                                    // sorting, the highest in string order.
                                    supportedFirmwareList.Sort();
                                    firmwareVersion = supportedFirmwareList[supportedFirmwareList.Count - 1];
                                    _helperTool.SetAttributeValue("Firmware Version", firmwareVersion, true);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                        }
                        //Apply the Toplogy Rules after the toplogy data has been set.
                    _systemDevice.ApplyTopology(true);
                    #endregion //End of reference processing

                    #region Import data
                    //update all the parameters with the devicemodel
                    foreach (IDeviceBrick subDevice in _systemDevice.SubDevices.Values)
                    {
                        _deviceBrick = subDevice;
                        break;
                    }
                    #endregion

                        // The data text is passed unchanged; nothing is imported if the device
                        // lacks the service.
                        if (_deviceBrick.SynchronousServiceExists("ImportDataFromExcelService"))
                            _deviceBrick.ExecuteSynchronousDeviceService("ImportDataFromExcelService", new object[]{fileData});
                    }
                    bExecute = true;
                }
            }
            #endregion
            return new object[] { bExecute };
        }
        #endregion

        /// <summary>
        /// Maps a family name to its code and returns the passed-in value for any other name.
        /// Example: MCELHD gives 13, and an unknown family keeps the 4 that DoExecute passes in.
        /// </summary>
        private static ushort GetPwtValue(string family, ushort tempPwtValue)
        {
            switch (family)
            {
                case "Standard":
                    tempPwtValue = 10;
                    break;
                case "IP21LHD":
                    tempPwtValue = 10;
                    break;
                case "MCECompact":
                    tempPwtValue = 11;
                    break;
                case "MCELHD":
                    tempPwtValue = 13;
                    break;
                case "APMStandard":
                    tempPwtValue = 27;
                    break;
                case "APMLowHarmonic":
                    tempPwtValue = 28;
                    break;
                case "MultiDrive":
                    tempPwtValue = 20;
                    break;
                case "FSP":
                    tempPwtValue = 19;
                    break;
            }
            return tempPwtValue;
        }
    }
}

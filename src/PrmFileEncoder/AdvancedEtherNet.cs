/*
 * Encodes, checks and stores an Ethernet fieldbus board configuration that is kept as a base64
 * string in the first element of a file content. AdvancedEtherNet builds, on first use, an ordered
 * list of section objects from the device parameter model, and all of them share one
 * EtherNetConfConstants instance. EncodeContent places the stored bytes in a buffer, lets each
 * section write its part, and then stamps a CRC32 into the file header. WriteInFile and
 * ValidateFileContent run the same sections in the decode direction over incoming bytes.
 * CanWriteData and EncodeContent call Initialize, but WriteInFile and ValidateFileContent do not,
 * so they rely on one of the first two having run before them.
 */
namespace PrmFileEncoder 
{
    using System;
	using System.Collections;
	using System.Collections.Generic;
	using KernelInterfaces;
	using KernelInterfaces.Techno;
	using EtherNet;
	using EtherNet = global::EtherNet.EtherNet;
	using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Files;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Model;

    public class AdvancedEtherNet : FileEncoder
    {
        #region CONSTANTS
        /// <summary>
        /// Element path used with kernel.ElementsProvider to fetch the brick that holds the
        /// "DeviceParameters" model the sections are built from.
        /// </summary>
        protected const string DeviceParametersModelPath    = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Element path for the brick holding the "Environment" model, read by Initialize and by
        /// CanWriteData for the downgraded-communication settings.
        /// </summary>
        protected const string ExtraDataParametersModelPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        #endregion
        
        #region PRIVATE AND PROTECTED VARIABLES
		/// <summary>
		/// Set to true by Initialize when the environment's IsFrameSupportsReconcile attribute
		/// reads true, and stays false otherwise.
		/// </summary>
		private bool                                     IsUnity;
		/// <summary>
		/// Sections in a fixed order that sets the encode and decode order. The FileHeader is first
		/// in the list, but EncodeContent encodes it last.
		/// </summary>
		protected List<EtherNetSection>                  listOfEtherNetSection;
        /// <summary>
        /// Guards Initialize so the brick lookups run at most once, including when they found
        /// nothing.
        /// </summary>
        protected bool                                   initialized = false;
		/// <summary>
		/// One instance is handed to every section and also supplies FileHeader_DataSize, the
		/// header length that the CRC skips.
		/// </summary>
		protected EtherNetConfConstants                  etherNetConfConstants;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// size of the configuration 
        /// </summary>
        protected virtual int SizeOfConfig
        {
            get
            {
                // Default buffer length, used as the minimum encode size and as the exact-size
                // test in CanWriteData. Derived classes may override it.
                return 2992;
            }
        }
        #endregion
        
        #region INITIALIZATION
        protected virtual void Initialize()
        {
            if (initialized == false)
            {
                ParametersManagerBrick parametersManagerBrick_Device = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(DeviceParametersModelPath);
                ParametersManagerBrick extraParametersManagerBrick   = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ExtraDataParametersModelPath);
                    
                // If either brick or the device model is missing, the list is never created, yet
                // initialized still becomes true below, so no later call retries the lookup.
                if (parametersManagerBrick_Device != null && extraParametersManagerBrick != null)
                {
                    IModel model = parametersManagerBrick_Device.GetModel("DeviceParameters");
                    if (model != null)
                    {
						etherNetConfConstants = new EtherNetConfConstants();
                        listOfEtherNetSection = new List<EtherNetSection>();
						// Every section gets the same model, the shared constants and the
						// ADV_FBUS_BOARD board type.
						listOfEtherNetSection.Add(new EtherNet.FileHeader(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedSwitchControl(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedMasterIP(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedRSTP(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedStormProtection(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.EIPQos(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedDNS(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedSNTP(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedInternetProtocol(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.DeviceControl(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedDeviceName(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedIPAM(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));                        
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.TCPUDP(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedFDR(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
						listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedSNMP(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
        				listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.HoldupTime(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedIPWhiteList(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.Assem100101(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvanceIoScanning(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.LLDP(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.AdvancedACL(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                        listOfEtherNetSection.Add(new global::EtherNet.AdvancedEtherNet.Assem106107(model, etherNetConfConstants, AdvancedBoardType.ADV_FBUS_BOARD));
                    }
                    
                    IModel envModel = extraParametersManagerBrick.GetModel("Environment");
                    if (envModel != null)
                    {
                        // A missing attribute or a false value leaves IsUnity false.
                        IAttribute isReconcileSupportedAttribute = (envModel.GetChild("CFG#States|CFG#ApplicativeStates|ATB#IsFrameSupportsReconcile") as IAttribute);
                        if (isReconcileSupportedAttribute != null && isReconcileSupportedAttribute.AsBoolean())
                            IsUnity = true;
                    }
                }
                initialized = true;
            }
        }
		
		/// <summary>
		/// Attribute paths in the environment model that report whether communication is downgraded
		/// and in which mode.
		/// </summary>
		private const string DOWNGRADEDCOMPATH  = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
		private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
		/// <summary>
		/// Mode values matched in CanWriteData; any other mode string rejects a size mismatch.
		/// </summary>
		private const string _DRIVE_LESS_MODE   = "DRIVE_LESS";
		private const string _DRIVE_SUP_MODE    = "DRIVE_SUP";
		
		private bool DowngradedCom(ParametersManagerBrick envPm)
		{
			return ((IAttribute)envPm.GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
		}
		
		private string DowngradedMode(ParametersManagerBrick envPm)
		{
			// A missing mode attribute yields an empty string, which matches neither mode case, so
			// CanWriteData returns false.
			IAttribute attr = (IAttribute)envPm.GetElement(DOWNGRADEDMODEPATH);
			if (attr != null)
				return attr.AsString();
			return String.Empty;
		}
        #endregion

        #region OVERRIDES
        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
			bool canWrite = false;
            Initialize();
			// An exact match on SizeOfConfig is always accepted; other sizes are allowed only in
			// downgraded communication, depending on the mode.
			if (fileData.Length == SizeOfConfig)
				canWrite = true;
			else 
			{
				ParametersManagerBrick envPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ExtraDataParametersModelPath);
				if (DowngradedCom(envPm))
				{
					switch(DowngradedMode(envPm)) 
					{
						// With SizeOfConfig 2992, DRIVE_SUP accepts 3000 bytes but rejects 2900,
						// and DRIVE_LESS does the reverse.
						case _DRIVE_SUP_MODE:
							if (fileData.Length >= SizeOfConfig)
								canWrite = true;
							break;
						case _DRIVE_LESS_MODE:
							if (fileData.Length <= SizeOfConfig)
								canWrite = true;
							break;                        
					}
				}
			}
			return canWrite;
        }

        public override byte[] EncodeContent(IFileContent fileToEncode, string confName)
        {
            Initialize();
                        
            // Returned as is, all zeros, when the content is empty or holds no attribute, string
            // or decoded bytes.
            byte[] encodedData = new byte[SizeOfConfig];
                        
            IList<FileContentElement> Data = fileToEncode.GetContent();
            if (Data != null && Data.Count > 0)
            {
                IAttribute attribute = Data[0].GetAttribute();
                if (attribute != null)
                {
                    string attributeStrBase64 = attribute.AsString();
                    if (attributeStrBase64 != null)
                    {
                        // Convert.FromBase64String throws a FormatException when the stored text
                        // is not valid base64.
                        byte[] arrayBytes = Convert.FromBase64String(attributeStrBase64);
                        // Any non-empty stored payload is used as the base; a shorter one is
                        // zero-padded up to SizeOfConfig so every section has room to encode.
                        if (arrayBytes.Length > 0)
                        {
                            // A 2500-byte payload gives a 2992-byte buffer whose last 492 bytes
                            // are zero, while a 3100-byte payload keeps its full length and tail.
                            encodedData = new byte[Math.Max(arrayBytes.Length, SizeOfConfig)];
                            Array.Copy(arrayBytes, encodedData, arrayBytes.Length);
							
                            EtherNet.FileHeader fileHeaderTransmit = null;
                            // The header is only remembered here, because its CRC must cover the
                            // bytes every other section has written.
                            foreach (EtherNetSection section in listOfEtherNetSection)
                            {
                                if (section is EtherNet.FileHeader)
                                    fileHeaderTransmit = section as EtherNet.FileHeader;
                                else
                                    section.EncodeData(ref encodedData);
                            }
                            // Calculate the CRC
                            byte[] dataToCrc = new byte[encodedData.Length - etherNetConfConstants.FileHeader_DataSize];
                            Array.Copy(encodedData, etherNetConfConstants.FileHeader_DataSize, dataToCrc, 0, dataToCrc.Length);
							
                            uint crc32 = CRC32.CalculateCRC(dataToCrc);

                            if (fileHeaderTransmit != null)
                            {
                                // Encode the Filheader AND the CRC
                                fileHeaderTransmit.SetCRC(crc32);
                                // Runs last, so the header bytes it writes, CRC included, do not
                                // change the checksummed range.
                                fileHeaderTransmit.EncodeData(ref encodedData);                                
                            }
                        }
                    }
                }
            }            
            return encodedData;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string confName, string currentUsecase)
        {
            // In the OnlineCompare use case nothing is decoded and the stored attribute is left
            // untouched.
            if ("OnlineCompare".Equals(currentUsecase))
                return;
            
            IList<FileContentElement> Data = fileToEncode.GetContent();
            if(Data != null && Data.Count > 0)
            {
                IAttribute attribute = Data[0].GetAttribute();
                if (attribute != null)
                {
                    // Taken before any section decodes, so the stored text reflects the bytes as
                    // passed in even if a section replaces the array through ref.
                    string strBase64 = Convert.ToBase64String(fileData);
                                        	
					// Calculate the CRC
					var fileSize = fileData.Length - etherNetConfConstants.FileHeader_DataSize;
                    var arrayToCrc = new byte[fileSize];
                    Array.Copy(fileData, etherNetConfConstants.FileHeader_DataSize, arrayToCrc, 0, fileSize);

					var crc32 = CRC32.CalculateCRC(arrayToCrc);

                    foreach (EtherNetSection section in listOfEtherNetSection)
                    {
                        if (section is EtherNet.FileHeader)
                        {
							var fileHeaderTransmit = section as EtherNet.FileHeader;
							section.DecodeData(ref fileData);
                        }
						// Field bus board doesnt support Downloading DeviceName,Ip address, IPmask ,Gateway 
                        if(kernel.IsControlInterfacePlus && (section is EtherNet.DeviceName || section is EtherNet.IPAM||section is EtherNet.InternetProtocol))
                            continue;
                        // Sections decode in list order, each receiving the array by ref, so a
                        // replacement made by one section is what the next one sees.
                        section.DecodeData(ref fileData);
                    }

                    // Stores the full incoming data as base64 in the first content element's
                    // attribute, with this encoder as the source of the change.
                    attribute.ChangeFrom(this, strBase64, true);
                }
            }
        }

        public override TypeOfDatasetChange ValidateFileContent(IFileContent fileToEncode, byte[] fileData, string configName)
        {
            // Starts at Fine and takes each section's result by bitwise OR, so a change reported
            // by any section stays in the combined value.
            TypeOfDatasetChange result = TypeOfDatasetChange.Fine;

            IList<FileContentElement> Data = fileToEncode.GetContent();
            // With empty or null content no section is consulted and Fine is returned.
            if(Data != null && Data.Count > 0)
            {
                foreach (EtherNetSection section in listOfEtherNetSection)
                    result |= section.ValidateDecodeData(ref fileData);
            }
            return result;
        }
        #endregion
    }
}

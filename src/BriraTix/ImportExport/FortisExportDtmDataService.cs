using System;
using ArchitectureLayer.Architecture;
using System.Collections.Generic;
using CommonDtmServices.ImportExport;
using CommonDtmServices.Properties;
using CommonDtmShared;
using FactorySettings = CommonDtmShared.FactorySettings;
using RENLAVO.SysDev.Architecture;
using CommonParametersManager;
using CommonParameterTemplates;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using FilesManager.Architecture;

namespace BriraTix.ImportExport
{
	
	/// <summary>
	/// Builds the download package as a map of package path to file bytes: base files under
	/// /Custom/Conf0, shared files under /Custom/ConfCmn, one copy per custom configuration, an OEM
	/// copy in OEM factory mode, then fixed entries and the manifest.
	/// </summary>
	public class FortisExportDtmDataService : ExportDtmDataService
	{
		/// <summary>
		/// Set from the first sub-device of the system device; stays null until BeforeExecute runs.
		/// </summary>
		private IDeviceBrick deviceBrick;
		#region Constructors

		/// <summary>
		///     Constructor which initializes the service id
		/// </summary>
		/// <param name="serviceOwner">The service owner</param>
		public FortisExportDtmDataService(IArchitectureElement serviceOwner) : base(serviceOwner)
		{
			// The cast throws if the owner is not a SystemDeviceBrick, so this service can only be
			// created by a system device.
			_systemDevice = (SystemDeviceBrick)serviceOwner;
		}

		#endregion
		#region Constants

		/// <summary>
		///     The service id
		/// </summary>
		public const string serviceId = "FortisExportDtmDataService";
		#endregion
		#region Members

		/// <summary>
		///     Gets reference to the parameters manager port (lazily once accessed)
		/// </summary>
		private IDtmParametersManagerPort _parametersManagerPort;

		/// <summary>
		///     Gets reference to the system device
		/// </summary>
		private readonly SystemDeviceBrick _systemDevice;

		/// <summary>
		///     Attribute for the O3CT parameter used to check if safety module is available
		/// </summary>
		private const string O3CTParamterPath =
			"MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT";
		#endregion
		#region Methods

		/// <summary>
		///     Before execute method of the Export DTM Data Service
		/// </summary>
		public override bool BeforeExecute()
		{
			// The port is fetched once and then reused on every later call.
			if (_parametersManagerPort == null)
			{
				GetRootDevice();
				// The "as" cast leaves the port null when the parameters manager is not a DTM
				// port, and then no file list is loaded.
				_parametersManagerPort = deviceBrick.ParametersManager as IDtmParametersManagerPort;
			}
			if (_parametersManagerPort != null)
			{
				//Load device parameter model
				if (dictionaryOfFileNamesAndTheirVersion == null)
				{
					// The file list is loaded only while it is still null, so entries removed
					// later by RemoveSafetyModuleTokenExists stay removed across repeated
					// BeforeExecute calls.
					deviceParameterModel = _parametersManagerPort.GetModel("DeviceParameters");
					if (deviceParameterModel != null)
						dictionaryOfFileNamesAndTheirVersion = deviceParameterModel.GetSupportedFileDetails();
				}
			}
			// Rebuilt on every call, so repeated calls never add the shared names twice.
			confCommonFiles = new List<string>();
			//Fill the config file names for custom mode
			confCommonFiles.Add("CfgCommonNotFactVar.cfg");
			confCommonFiles.Add("CfgCommonPrm.cfg");
			confCommonFiles.Add("CfgParametersProtectionVar.cfg");
			confCommonFiles.Add("CfgHmiConfigurationsNameVar.cfg");
			confCommonFiles.Add("CfgBaseNotFactVar.cfg");
			return base.BeforeExecute();
		}

		/// <summary>
		/// Takes the first sub-device in enumeration order; with no sub-devices deviceBrick keeps
		/// its previous value, which may be null.
		/// </summary>
		private void GetRootDevice()
		{
			foreach (IDeviceBrick brick in (_systemDevice as DeviceBrick).SubDevices.Values)
			{
				deviceBrick = brick;
				return;
			}
		}

		/// <summary>
		///     This method is to get current device parameter configuration
		/// </summary>
		/// <returns> device parameter configuration  </returns>
		public byte[] GetDeviceParameterSafetyConfiguration()
		{
			// Ensures the model is loaded; if the port could not be found, deviceParameterModel is
			// null and the next call throws.
			BeforeExecute();
			return deviceParameterModel.GetFileContent("CfgSafetyConfigurationVar","V1","ExportCFG");
		}

		/// <summary>
		///     This method is to check if safety module token exists in the drive.
		/// </summary>
		/// <returns>true or false based on safety module</returns>
		public bool CheckIfSafetyModuleIsPresent()
		{
			IAttribute iattrib = systemDeviceBrick.ParametersManager.GetAttribute(O3CTParamterPath);
			if (iattrib != null)
			{
				// Only the exact string "136" counts as present; a missing attribute or any other
				// value gives false.
				if(iattrib.AsString().Equals("136"))
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// This method is used to remove the safety module configurations from the pack.
		/// </summary>
		public void RemoveSafetyModuleTokenExists()
		{
			BeforeExecute();
			// Throws when the file list was never loaded. Dictionary.Remove on a missing key just
			// returns false, so both removes are harmless whichever key exists.
			if (dictionaryOfFileNamesAndTheirVersion.ContainsKey("CfgSafetyConfigurationVar") || dictionaryOfFileNamesAndTheirVersion.ContainsKey("CfgSafetyCustomVar"))
			{
				dictionaryOfFileNamesAndTheirVersion.Remove("CfgSafetyConfigurationVar");
				dictionaryOfFileNamesAndTheirVersion.Remove("CfgSafetyCustomVar");
			}
		}

		/// <summary>
		///     DoExecute Method
		/// </summary>
		/// <param name="arguments"></param>
		/// <returns>The resulting data</returns>
		protected override object[]
			DoExecute(params object[] arguments)
		{
			//Initialize return value
			byte[] data = null;
			
			// Reloaded for each export, so the safety entries removed below for one export do not
			// stay removed for the next.
			dictionaryOfFileNamesAndTheirVersion = null;
			BeforeExecute();
			// The safety files must be dropped from the list before encoding, because
			// EncodeTheDataToDownload and BuildConfigDependantFiles both walk the same dictionary.
			if (!CheckIfSafetyModuleIsPresent())
			{
				RemoveSafetyModuleTokenExists();
			}
			EncodeTheDataToDownload();
			data = PrePareConfPackageFile();
			EndExecute();
			//Return results
			return new object[]
				{
					data
				};
		}

		/// <summary>
		///     Common code for building the Config dependant files
		/// </summary>
		/// <param name="confName"></param>
		protected override void BuildConfigDependantFiles(string confName)
		{
			// Files in confCommonFiles get the conf prefix only on the OEM branch, where they go
			// to /OEM/ConfCmn instead; the four fixed names (pack compatibility, com option,
			// Ethernet) are always skipped.
			foreach (KeyValuePair<string, string> keyValuePair in dictionaryOfFileNamesAndTheirVersion)
			{
				string fileName = keyValuePair.Key + ".cfg";
				string fileVersion = keyValuePair.Value;
				// For example, with confName "/Custom/Conf1/" the key "CfgDrive" becomes
				// "/Custom/Conf1/CfgDrive.cfg".
				if (!(fileName.Equals("PrdConfigPackCompat.cfg") || fileName.Equals("ComOption.cfg") || fileName.Equals("EthernetEmbV2.cfg") || fileName.Equals("EthernetEmb.cfg") || confCommonFiles.Contains(fileName)))
					fileName = confName + fileName;
				else if (confCommonFiles.Contains(fileName)&& !fileName.Equals("CfgBaseNotFactVar.cfg") && confName.Contains("OEM")) //Common configuration files when exporting from SYS branch should be add to OEM folder
					fileName = "/OEM/ConfCmn/" + fileName;
				else
					continue;

				// The OEM branch maps every OEM configuration to the same /OEM/ConfCmn path, so
				// this check keeps only the first copy. Files whose content is null are left out.
				if (!dictionaryOfFileNameAndData.ContainsKey(fileName))
				{
					byte[] dataText = deviceParameterModel.GetFileContent(keyValuePair.Key, fileVersion, fileName);
					if (dataText != null)
						dictionaryOfFileNameAndData.Add(fileName, dataText);
				}
			}
		}

		/// <summary>
		///     Convert topology information and download parameters to PackableData
		/// </summary>
		protected override  void EncodeTheDataToDownload()
		{
			const byte fileSignature = 0x0f;
			// Cleared on each run so a second export cannot hit duplicate-key exceptions from the
			// unconditional Add calls below.
			if (dictionaryOfFileNameAndData == null)
				dictionaryOfFileNameAndData = new Dictionary<string, byte[]>();
			else
				dictionaryOfFileNameAndData.Clear();

			var gtyUtils = new DriveFunctionsUtility();
			mode = gtyUtils.GetFactorySettingsModeFromCgty(deviceBrick as DeviceBrick);
			IsCustomConf1Exists = gtyUtils.ReadDeviceStateParamOffline(deviceBrick, "CusConf1Value");
			IsCustomConf2Exists = gtyUtils.ReadDeviceStateParamOffline(deviceBrick, "CusConf2Value");
			IsCustomConf3Exists = gtyUtils.ReadDeviceStateParamOffline(deviceBrick, "CusConf3Value");
			if (mode == FactorySettings.FactorySettingsOptions.FactorySettingsMode.OemFactorySettings)
				IsOemMode = true;
			else
				IsOemMode = false;
				
			if (dictionaryOfFileNamesAndTheirVersion != null)
			{
				foreach (KeyValuePair<string, string> keyValuePair in dictionaryOfFileNamesAndTheirVersion)
				{
					string configName = keyValuePair.Key + ".cfg";
					string fileVersion = keyValuePair.Value;
					string fileName = keyValuePair.Key;
					
					// The preset encoder file goes out as ConfPreset.ini at the package root,
					// without a folder prefix.
					if (keyValuePair.Key.Equals("PresetDataFileEncoder"))
					{
						configName = "ConfPreset.ini";
						fileVersion = keyValuePair.Value;
						fileName = keyValuePair.Key;
					}
					if (confCommonFiles.Contains(configName))
						configName = "/Custom/ConfCmn/" + configName;
					else
					{
						if (configName.Equals("EthernetEmb.cfg") || configName.Equals("EthernetEmbV2.cfg"))
						{
							string filePath = gtyUtils.GetFilePathForEthernet(deviceBrick, "Ethernet_Embedded_File_Path");
							configName = "/Modules" + filePath;
							// In downgraded communication the file name follows the downgrade
							// mode, so both Ethernet keys fetch the same file into the same path;
							// the ContainsKey check below keeps only the first one.
							if (DowngradedCom())
							{
								switch (DowngradedMode())
								{
									case "DRIVE_LESS":
										fileName = "EthernetEmb";
										break;
										case "DRIVE_SUP":
										fileName = "EthernetEmbV2";
										break;
								}
							}
                            else
                            { // override the file only for *11
	                            var ccType = systemDeviceBrick.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP");
                                if (ccType != null)
                                {
                                    // Otherwise Drive_VGP picks the variant: "0" skips
                                    // EthernetEmbV2 and any other value skips EthernetEmb. When
                                    // the attribute is missing, both are kept and the first one
                                    // seen wins the shared path.
                                    if (ccType.AsString().Equals("0"))
                                    {
                                        if (fileName.Equals("EthernetEmbV2"))
                                            continue;
                                    }//end if
                                    else
                                    {
                                        if (fileName.Equals("EthernetEmb"))
                                            continue;
                                    }//end else
                                }//end if
                            }//end else
						}
						else if (configName.Equals("CfgSafetyConfigurationVar.cfg"))
						{
							configName = "/Modules/Conf/C/SFTY/SftyConfig.cfg";
						}
						else if (configName.Equals("CfgSafetyCustomVar.cfg"))
						{
							configName = "/Modules/Conf/C/SFTY/SftyCstm.cfg";
						}
						else if (!configName.Equals("PrdConfigPackCompat.cfg") && !configName.Equals("ConfPreset.ini"))
							configName = "/Custom/Conf0/" + configName;
					}
					
					// Safety files are read with the "ExportCFGSafety" context and everything else
					// with an empty context.
					if (!dictionaryOfFileNameAndData.ContainsKey(configName))
					{
					byte[] dataText;
						if (configName.Contains("SftyConfig") || configName.Contains("SftyCstm"))
						{
						 dataText = deviceParameterModel.GetFileContent(fileName, fileVersion, "ExportCFGSafety");
						}
						else{
						 dataText = deviceParameterModel.GetFileContent(fileName, fileVersion,"");
						}
						if (dataText != null)
							dictionaryOfFileNameAndData.Add(configName, dataText);
					}
				}
				// Each configuration folder gets the same two-byte Consistent.log marker, added
				// after that folder's files.
				byte[] logData = {0x00, fileSignature};
				dictionaryOfFileNameAndData.Add("/Custom/Conf0/Consistent.log", logData);
				if (IsCustomConf1Exists)//Custom configuration1 exists
				{
 					BuildConfigDependantFiles("/Custom/Conf1/");
					dictionaryOfFileNameAndData.Add("/Custom/Conf1/Consistent.log", logData);
				}
				if	(IsCustomConf2Exists)//Custom configuration2 exists
				{
					BuildConfigDependantFiles("/Custom/Conf2/");
					dictionaryOfFileNameAndData.Add("/Custom/Conf2/Consistent.log", logData);
				}
				if(IsCustomConf3Exists)//Custom configuration3 exists
				{
					BuildConfigDependantFiles("/Custom/Conf3/");
					dictionaryOfFileNameAndData.Add("/Custom/Conf3/Consistent.log", logData);
				}
				if (IsOemMode)
				{
					BuildConfigDependantFiles("/OEM/Conf0/");
					dictionaryOfFileNameAndData.Add("/OEM/Conf0/Consistent.log", logData);
                    //Write CfgBaseNotFactVar for OEM Mode
                    byte[] oemdData = { 0x00, 0x01, 0x07, 0x10, 0x00, 0x03, 0x00, 0x01, 0x0A, 0x12, 0xB6, 0xD9, 0xC1 };
                    dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", oemdData);    
				}
                else
                {
                    byte[] normalData = { 0x00, 0x01, 0x07, 0x10, 0x00, 0x03, 0x00, 0x01, 0x00, 0x3D, 0x3C, 0x0F, 0x17 };
                    dictionaryOfFileNameAndData.Add("/Common/CfgBaseNotFactVar.cfg", normalData); 
                }
				var mandata = Resources.MANIFEST;
				dictionaryOfFileNameAndData.Add("MANIFEST.MF", mandata);
				
			}
		}
		#endregion
	}
}

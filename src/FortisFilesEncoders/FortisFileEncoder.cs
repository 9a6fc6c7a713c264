/*
 * Turns a file's parameter attributes into a framed binary image for a device, and writes such an
 * image back into the parameter model. EncodeContent reads the declared size and object id from
 * the first two content elements. GetEncodedData packs each later 16- or 32-bit attribute
 * big-endian, and UpdateDataWithHeaderAndCRC adds an 8-byte header and a 4-byte CRC. On the way
 * back, CanWriteData checks length and CRC, or applies degraded-mode limits. WriteInFile strips
 * the framing, and UpdateTheDataToParameterModel hands each decoded value to UpdateAttribute,
 * which picks the store by the configuration name.
 */
using System;
using CRC32 = CommonDtmShared.CRC32;
using System.Collections.Generic;
using CommonParameterTemplates;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Services;

namespace FortisFilesEncoders
{
	public class FortisFileEncoder : FileEncoder
	{
		/// <summary>
		/// Framing overhead: the 8-byte header plus the 4-byte CRC trailer, so a payload of N bytes
		/// becomes an image of N + 12 bytes.
		/// </summary>
		private const ushort FileHeaderLenght = 12;
		/// <summary>
		/// Byte offsets inside the header written by UpdateDataWithHeaderAndCRC: two leading bytes,
		/// then the id at 2, the size at 4, the item count at 6 and the payload from 8.
		/// </summary>
		private const ushort FileObjectNumberIndex = 0;											
		private const ushort FileObjectIdIndex = 2;
		private const ushort FileObjectSizeIndex = 4;
		private const ushort FileItemNumberIndex = 6;
		private const ushort FileDataIndex = 8;
		/// <summary>
		/// Element id looked up through kernel.ElementsProvider in CanWriteData to reach the
		/// ParametersManagerBrick that holds the degraded-communication settings read through the
		/// two paths below.
		/// </summary>
		private const string EXTRADATAPM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		private const string DEVICEPM = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
		private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
		private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

		/// <summary>
		/// Values compared against DowngradedMode in CanWriteData; any other value, including the
		/// empty string returned when the attribute is missing, rejects a size mismatch.
		/// </summary>
		private const string _DRIVE_LESS_MODE = "DRIVE_LESS";
		private const string _DRIVE_SUP_MODE = "DRIVE_SUP";



		private int startingIndexOfData = 2; // Starting index of the data in the list of Attribute Elements

		/// <summary>
		/// Entries are matched against attribute.Parent.Id; during an OnlineCompare such parameters
		/// are neither written nor compared.
		/// </summary>
		private List<string> postUploadParameters = new List<string>(); // List of post-upload parameters

		public FortisFileEncoder()
			: base()
		{
            // Initializing the post-upload parameters list
            postUploadParameters.AddRange(new string[] { "RSA", "LFA", "IDA", "TRA", "RSAS", "LDS", "LQS", "PHS", "TUS", "JAPL", "CRFA" });			
		}

		/// <summary>
		/// Returns null when the file is null or has no content, or when either of the first two
		/// attributes is null. A null from GetEncodedData also flows through to a null result,
		/// because UpdateDataWithHeaderAndCRC passes null through.
		/// </summary>
		public override byte[] EncodeContent(IFileContent fileToEncode, string confName)
		{
			byte[] encodedData = null;
			if (fileToEncode != null)
			{
				// Getting content of the file
				IList<FileContentElement> fileContentElements = fileToEncode.GetContent();
				if (fileContentElements != null && fileContentElements.Count > 0)
				{
					ushort fileSize = 0;
					ushort fileObjectId = 0;
					// Getting number of items in the file
					ushort numberOfItemsInFile = GetNumberOfItemsInTheFile(fileContentElements);
					// First Attribute element corresponds to File Size
					IAttribute fileSizeElement = fileContentElements[0].GetAttribute();
					// The second element carries the object id that is written at header offset 2;
					// neither of these first two elements is encoded as data.
					IAttribute fileIdElement = fileContentElements[1].GetAttribute();
					if (fileSizeElement != null && fileIdElement != null)
					{
						// Getting size of the file data
						ushort.TryParse(fileSizeElement.AsString(), out fileSize);
						// A value that does not parse leaves the out parameter at 0; a declared
						// size of 0 then gives an empty payload and a 12-byte image.
						ushort.TryParse(fileIdElement.AsString(), out fileObjectId);
                        int startingIndex = GetStartingIndexOfData();
                        // Getting encoded data
                        encodedData = GetEncodedData(fileContentElements, fileSize, startingIndex, confName);
					}
					// Updating data with header and CRC of the file
					encodedData = UpdateDataWithHeaderAndCRC(encodedData, fileSize, fileObjectId, numberOfItemsInFile);
				}
			}
			return encodedData;
		}

		/// <summary>
		/// Example: 12 content elements give 10 items, which is the count written at header offset
		/// 6.
		/// </summary>
		protected virtual ushort GetNumberOfItemsInTheFile(IList<FileContentElement> fileContentElements)
		{
			ushort numberOfItemsInFile = 0;
			if (fileContentElements != null && fileContentElements.Count > 0)
			{
				// Substracting 2 items as they are not actually part of the file but used internally for encoding purpose
				numberOfItemsInFile = (ushort)(fileContentElements.Count - 2);
			}
			return numberOfItemsInFile;
		}

		/// <summary>
		/// Overridable so that derived encoders can skip more leading bookkeeping elements; the
		/// base value of 2 skips the size and id elements.
		/// </summary>
		protected virtual int GetStartingIndexOfData()
		{
            return this.startingIndexOfData;
		}

        protected virtual byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, int startingIndex, string confName)
        {
            // The buffer is sized by the declared fileSize, not by the attribute count. If the
            // attributes need more bytes, the write throws and the catch below returns null.
            // Any unused tail stays zero.
            byte[] encodedDataBuffer = new byte[fileSize];
            // Write position in the payload; it advances only for supported types, so unsupported
            // attributes take no space.
            int dataBufferIndex = 0;

            try
            {
                // Iterating through the list
                for (int i = startingIndex; i < fileContentElements.Count; i++)
                {
                    IAttribute attribute = fileContentElements[i].GetAttribute();

                    // Considering only existing attributes for encoding
                    if (attribute != null)
                    {
                        IDataType datatype = attribute.DataType;

                        bool is32BitParam = false;
                        bool isSupportedType = false;

                        if (datatype != null)
                        {
                            // Only these 16- and 32-bit families are encoded; any other data type
                            // is skipped silently.
                            if ((datatype is UInt16Type) || (datatype is Int16Type) ||
                                (datatype is EnumType<ushort>) || (datatype is EnumType<short>) ||
                                (datatype is MixedType<ushort>) || (datatype is MixedType<short>) ||
                                (datatype is RegisterDataTypeTemplate<ushort>) || (datatype is RegisterDataTypeTemplate<short>))
                            {
                                // Unsigned and Signed 16 bit types
                                isSupportedType = true;
                            }
                            else if ((datatype is UInt32Type) || (datatype is Int32Type) ||
                                    (datatype is EnumType<uint>) || (datatype is EnumType<int>) ||
                                    (datatype is MixedType<uint>) || (datatype is MixedType<int>) ||
                                    (datatype is RegisterDataTypeTemplate<uint>) || (datatype is RegisterDataTypeTemplate<int>))
                            {
                                // Unsigned and Signed 32 bit types
                                is32BitParam = true;
                                isSupportedType = true;
                            }

                            if (isSupportedType)
                            {
                                // Encoding 
                                byte[] values = GetAttributeValue(attribute, confName, is32BitParam);

                                if (is32BitParam)
                                {
                                    // The source bytes are taken as least-significant first and
                                    // written most-significant first. Example: a 32-bit value with
                                    // bytes {0x78,0x56,0x34,0x12} is stored as 12 34 56 78.
                                    encodedDataBuffer[dataBufferIndex] = values[3];
                                    encodedDataBuffer[dataBufferIndex + 1] = values[2];
                                    encodedDataBuffer[dataBufferIndex + 2] = values[1];
                                    encodedDataBuffer[dataBufferIndex + 3] = values[0];
                                    dataBufferIndex = dataBufferIndex + 4;
                                }
                                else
                                {
                                    // Example: 16-bit bytes {0x34,0x12} are stored as 12 34, the
                                    // order FromByteTo16 reads back.
                                    encodedDataBuffer[dataBufferIndex] = values[1];
                                    encodedDataBuffer[dataBufferIndex + 1] = values[0];
                                    dataBufferIndex = dataBufferIndex + 2;
                                }
                            }
                        }

                    }

                }

            }
            catch (Exception)
            {
                return null;
            }
            return encodedDataBuffer;
        }

		/// <summary>
		/// Casts the element at the path to IAttribute and reads it as a boolean; the value decides
		/// whether CanWriteData may accept a size mismatch.
		/// </summary>
		private bool DowngradedCom(ParametersManagerBrick envPm)
		{
			return ((IAttribute)envPm.GetElement(DOWNGRADEDCOMPATH)).AsBoolean();
		}

		/// <summary>
		/// A missing attribute yields an empty string, which matches neither mode in CanWriteData's
		/// switch.
		/// </summary>
		private string DowngradedMode(ParametersManagerBrick envPm)
		{
			// Get DowngradedMode value
			IAttribute modeAttribute = (IAttribute)envPm.GetElement(DOWNGRADEDMODEPATH);
			if (modeAttribute != null)
			{
				return modeAttribute.AsString();
			}
			return string.Empty;
		}


        /// <summary>
        /// confName is expected as "x/Section/Conf" with at least three parts. An empty confName
        /// returns the attribute's own bytes. Any other form with fewer than three parts throws
        /// IndexOutOfRange, and GetEncodedData then returns null.
        /// </summary>
        public byte[] GetAttributeValue(IAttribute attribute, string confName, bool is32BitParam)
        {
            byte[] Bytes = null;

            BaseDeviceParameter parent;
            string deviceBaseDataUsagePath = "";

            if (confName == "")
            {
                Bytes = attribute.AsBytes();
                return Bytes;
            }

            // Index 1 is treated as the section and index 2 as the configuration. UpdateAttribute
            // reads the same two values at indexes 0 and 1, so the two methods expect confName
            // strings of different shapes.
            string[] confNameParts = confName.Split(new char[] { '/' });

            // Example: "x/Custom/Conf2" selects "CusConf2Value", and "x/OEM/Conf3" selects
            // "OemConf3Value".
            if (confNameParts[1] == "Custom")
            {
                deviceBaseDataUsagePath = "Cus" + confNameParts[2] + "Value";
            }
            else if (confNameParts[1] == "OEM" && confNameParts[2] == "ConfCmn")
            {
                // The common OEM configuration shares the Conf0 store, matching what
                // UpdateAttribute writes for OEM ConfCmn.
                deviceBaseDataUsagePath = "OemConf0Value";
            }
            else if (confNameParts[1] == "OEM")
            {
                deviceBaseDataUsagePath = "Oem" + confNameParts[2] + "Value";
            }

            // Custom Conf0 is the attribute's live value, so its own bytes are used rather than a
            // stored per-configuration value.
            if (confNameParts[2] == "Conf0" && confNameParts[1] == "Custom")
            {
                Bytes = attribute.AsBytes();
            }
            else
            {
                parent = attribute.Parent as BaseDeviceParameter;
                if (parent != null)
                {
                    // The stored per-configuration value is text, and ValueInBytes converts it. A
                    // null here leaves the result null, and GetEncodedData then returns null.
                    String currentValue = parent.GetAttributeValue(deviceBaseDataUsagePath);
                    if (currentValue != null)
                    {
                        Bytes = parent.ValueInBytes(currentValue);
                    }
                }
            }
            return Bytes;
        }

		/// <summary>
		/// Returns null for null data. Otherwise the image is laid out as two leading bytes, the
		/// id, the size and the item count, each 2 bytes, then the payload from offset 8 and the
		/// CRC in the last 4 bytes.
		/// </summary>
		protected virtual byte[] UpdateDataWithHeaderAndCRC(byte[] fileData, ushort fileSize, ushort fileObjectId, ushort numberOfItemsInFile)
		{
			byte[] message = null;
			if (fileData != null)
			{
				message = new byte[fileData.Length + FileHeaderLenght];

				// Intentionally increasing the size of the file by adding the size of the fileData length
				fileSize += 2;

				byte[] byteValueFile32ID = new byte[2];
				// On a little-endian host GetBytes yields the low byte first, so taking index 1
				// before index 0 stores the header fields most-significant byte first. Example: id
				// 0x0102 is stored as 01 02.
				byteValueFile32ID = BitConverter.GetBytes(fileObjectId);

				byte[] byteValueFile32size = new byte[2];
				byteValueFile32size = BitConverter.GetBytes(fileSize);

				byte[] byteValueFile32itemnumber = new byte[2];
				byteValueFile32itemnumber = BitConverter.GetBytes(numberOfItemsInFile);

				// Version of the file
				message[0] = 0;
				message[1] = 1;
				// File ID
				message[2] = byteValueFile32ID[1];
				message[3] = byteValueFile32ID[0];
				// File Size
				message[4] = byteValueFile32size[1];
				message[5] = byteValueFile32size[0];
				// Item number
				message[6] = byteValueFile32itemnumber[1];
				message[7] = byteValueFile32itemnumber[0];
				// Copying data to message
				fileData.CopyTo(message, FileHeaderLenght - 4);

				// The CRC is computed over the whole message while its last four bytes are still
				// zero, and the result then overwrites those four bytes.
				Array.Copy(CRC32.ComputeCRC(message), 0, message, message.Length - 4, 4);
			}
			return message;
		}

		/// <summary>
		/// Accepts an image whose length is the declared size plus 12 and whose trailing four bytes
		/// match CRC32.ComputeCRC of the whole array. Other lengths are accepted only in degraded
		/// communication, and that path does no CRC check.
		/// </summary>
		public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
		{
			bool canWriteData = false;

			// Getting content of the file
			IList<FileContentElement> fileContentElements = fileToWriteOn.GetContent();
			if (fileContentElements != null && fileData != null && fileData.Length != 0 && fileContentElements.Count > 0)
			{
				// Byte array size should be exactly file size + Header Data Size
				IAttribute fileSizeElement = fileContentElements[0].GetAttribute();
				ushort fileSize = 0;
				if (fileSizeElement != null)
				{
					// Getting size of the file data
					ushort.TryParse(fileSizeElement.AsString(), out fileSize);
				}
				// Checking the CRC of the file received to write is matching with the actual data
				if ((fileSize + FileHeaderLenght) == fileData.Length)
				{
					byte[] CRCReceived = new byte[4];
					Array.Copy(fileData, (fileData.Length - 4), CRCReceived, 0, 4);
					byte[] computedCRCOfReceivedData = CRC32.ComputeCRC(fileData);
					if (computedCRCOfReceivedData[0] == CRCReceived[0] &&
						computedCRCOfReceivedData[1] == CRCReceived[1] &&
						computedCRCOfReceivedData[2] == CRCReceived[2] &&
						computedCRCOfReceivedData[3] == CRCReceived[3])
					{
						canWriteData = true;
					}
				}
				else
				{
					// On a size mismatch, only degraded communication limits acceptance. Without
					// degraded mode the file is rejected.
					ParametersManagerBrick envPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
					if (this.DowngradedCom(envPm))
					{
						switch (this.DowngradedMode(envPm))
						{
							// Example with a declared size of 100: DRIVE_SUP accepts 120 bytes but
							// rejects 100 bytes.
							case _DRIVE_SUP_MODE:
								//DRIVE_SUP mode
								//File can be uploaded but file size must always be >= file size
								if (fileData.Length >= (fileSize + FileHeaderLenght))
								{
									canWriteData = true;
								}
								break;
							// Example with a declared size of 100: DRIVE_LESS accepts 100 bytes
							// but rejects 120 bytes.
							case _DRIVE_LESS_MODE:
								//DRIVE_LESS
								//File can be uploaded but file size must always be <= file size
								if (fileData.Length <= (fileSize + FileHeaderLenght))
								{
									canWriteData = true;
								}
								break;
							default:
								break;
						}
					}
					else
					{
						canWriteData = false;
					}
				}
			}
			return canWriteData;
		}

		/// <summary>
		/// Returns an empty array for null or empty input, and the caller treats an empty array as
		/// nothing to write.
		/// </summary>
		protected virtual byte[] GetActualData(byte[] fileData)
		{
			byte[] actualData = new byte[0];

			if (fileData != null && fileData.Length != 0)
			{
				// Actual data is excluding header (8 bytes) and CRC (4 bytes)
				actualData = new byte[fileData.Length - FileHeaderLenght];
				// Example: a 112-byte image yields the 100 bytes found at offsets 8 to 107,
				// dropping the header and the CRC.
				Array.Copy(fileData, FileDataIndex, actualData, 0, fileData.Length - FileHeaderLenght);
			}
			return actualData;
		}

		/// <summary>
		/// The image is assumed to be valid already, since no length or CRC check is done here;
		/// CanWriteData is the method that checks them.
		/// </summary>
		public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string confName, string currentUsecase)
		{
			if (fileToEncode != null && fileData != null && fileData.Length != 0)
			{
				// Getting actual data from payload received
				byte[] actualData = GetActualData(fileData);
				if (actualData != null && actualData.Length != 0)
				{
					// Getting content of the file
					IList<FileContentElement> fileContentElements = fileToEncode.GetContent();
					if (fileContentElements != null && fileContentElements.Count > 0)
					{
						int startingIndex = 2;
						// In a PrdConfigPackCompat file whose third element has the id
						// "NoElements", that element is a placeholder, so decoding starts one
						// element later.
						if (fileToEncode.GetName().Equals("PrdConfigPackCompat"))
						{
							if (!string.IsNullOrEmpty(fileContentElements[2]?.GetAttribute()?.Id))
							{
								if (fileContentElements[2].GetAttribute().Id.Equals("NoElements"))
								{
									startingIndex = 3;
								}
							}
						}

						// Updating data to parameter model
						// Here starting index = 2 is basically to skip first two items as they are used internally for storing file size and file id
						UpdateTheDataToParameterModel(fileContentElements, actualData, startingIndex, confName, currentUsecase);
					}
				}
			}
		}

		/// <summary>
		/// Values are consumed in element order, with the same big-endian widths that
		/// GetEncodedData writes. Example: bytes 12 34 for a ushort attribute decode to 0x1234,
		/// which is 4660.
		/// </summary>
		protected void UpdateTheDataToParameterModel(IList<FileContentElement> fileContentElements, byte[] data, int staringIndex, string confName, string currentUsecase)
		{
			int dataIndex = 0;
			for (int i = staringIndex; i < fileContentElements.Count; i++)
			{
				// Getting attribute element to update
				IAttribute attributeElement = fileContentElements[i].GetAttribute();
				if (attributeElement != null)
				{
					object attributeValue = null;
					IDataType typeOfAttribute = attributeElement.DataType;
					if (typeOfAttribute is UInt16Type || typeOfAttribute is EnumType<ushort> || typeOfAttribute is MixedType<ushort> || typeOfAttribute is RegisterDataTypeTemplate<ushort>)
					{
						//ushort
						if ((dataIndex + 2) > data.Length)
						{
							// When the remaining data is too short, the loop stops, so this
							// attribute and every later one keep their current values.
							break;
						}
						attributeValue = FromByteTo16(data[dataIndex], data[dataIndex + 1]);
						dataIndex = dataIndex + 2;
					}
					else if (typeOfAttribute is Int16Type || typeOfAttribute is EnumType<short> || typeOfAttribute is MixedType<short> || typeOfAttribute is RegisterDataTypeTemplate<short>)
					{
						//short
						if ((dataIndex + 2) > data.Length)
						{
							break;
						}
						attributeValue = FromByteToInt16(data[dataIndex], data[dataIndex + 1]);
						dataIndex = dataIndex + 2;
					}
					else if (typeOfAttribute is UInt32Type || typeOfAttribute is EnumType<uint> || typeOfAttribute is MixedType<uint> || typeOfAttribute is RegisterDataTypeTemplate<uint>)
					{
						//uint
						if ((dataIndex + 4) > data.Length)
						{
							break;
						}
						attributeValue = FromByteTo32(data[dataIndex], data[dataIndex + 1], data[dataIndex + 2], data[dataIndex + 3]);
						dataIndex = dataIndex + 4;
					}
					else if (typeOfAttribute is Int32Type || typeOfAttribute is EnumType<int> || typeOfAttribute is MixedType<int> || typeOfAttribute is RegisterDataTypeTemplate<int>)
					{
						//int
						if ((dataIndex + 4) > data.Length)
						{
							break;
						}
						attributeValue = FromByteToInt32(data[dataIndex], data[dataIndex + 1], data[dataIndex + 2], data[dataIndex + 3]);
						dataIndex = dataIndex + 4;
					}
					// An attribute of an unsupported type consumes no bytes and reaches
					// UpdateAttribute with a null value.
					UpdateAttribute(attributeElement, attributeValue, confName, currentUsecase);
				}
			}
		}

		/// <summary>
		/// confName is read as section at index 0 and configuration at index 1. In OnlineCompare,
		/// values only go to UpdateValueToAttribute, with no per-configuration store. Otherwise the
		/// section and configuration decide whether the live attribute, a stored configuration
		/// value, or both are written.
		/// </summary>
		protected virtual void UpdateAttribute(IAttribute attribute, object attributeValue, string confName, string currentUsecase)
		{
						string deviceBaseDataUsagePath = "";

            string[] confNameParts = confName.Split(new char[] { '/' });
            string paramId = attribute.Parent.Id;
			
            if ("OnlineCompare".Equals(currentUsecase))
            {
                if (!postUploadParameters.Contains(attribute.Parent.Id))
                {
                    if (confNameParts[0] == "PrdConfigPackCompat")
                    {
                        // VGP, VFD and O3SV are never written for this file type, whatever the use
                        // case.
                        if (!paramId.Equals("VGP") && !paramId.Equals("VFD") && !paramId.Equals("O3SV")) //VGP and VFD are post upload parameter so no need to write it. O3SV write is causing issue.
                        {
                            UpdateValueToAttribute(attribute, attributeValue, currentUsecase);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (confNameParts[0] == "Custom" && (confNameParts[1] == "Conf0" || confNameParts[1] == "ConfCmn"))
                    {
                        if (!paramId.Equals("VGP") && !paramId.Equals("VFD"))
                        {
                            UpdateValueToAttribute(attribute, attributeValue, currentUsecase);
                        }
                    }

                }
            }
            else if (confNameParts[0] == "PrdConfigPackCompat")
			{
				if (!paramId.Equals("VGP") && !paramId.Equals("VFD") && !paramId.Equals("O3SV")) //VGP and VFD are post upload parameter so no need to write it. O3SV write is causing issue.
				{
					UpdateValueToAttribute(attribute, attributeValue, currentUsecase);
				}
				else
				{
					return;
				}
			}
			else
			{
            // Custom Conf0 and ConfCmn update both the live attribute and the CusConf0Value store,
            // so both stay in sync.
            if (confNameParts[0] == "Custom" )
            {
                if (confNameParts[1] == "Conf0" || confNameParts[1] == "ConfCmn")
                {
                        if (!paramId.Equals("VGP") && !paramId.Equals("VFD"))
                        {
                            UpdateValueToAttribute(attribute, attributeValue, currentUsecase);
                            deviceBaseDataUsagePath = "CusConf0Value";
                            BaseDeviceParameter deviceParameter = attribute.Parent as BaseDeviceParameter;
                            if (deviceParameter != null)
                            {
                                string textValue = deviceParameter.BytesToString(attributeValue);
                                deviceParameter.SetAttributeValue(deviceBaseDataUsagePath, textValue, true);
                            }
                        }
                }
            }
            // For OEM Conf0 and ConfCmn only the OemConf0Value store is written; the live
            // attribute is left unchanged.
            if (confNameParts[0] == "OEM")
            {
                if (confNameParts[1] == "ConfCmn" || confNameParts[1] == "Conf0")
                {
                    deviceBaseDataUsagePath = "OemConf0Value";
                    BaseDeviceParameter deviceParameter = attribute.Parent as BaseDeviceParameter;
                    if (deviceParameter != null)
                    {
                        string textValue = deviceParameter.BytesToString(attributeValue);
                        deviceParameter.SetAttributeValue(deviceBaseDataUsagePath, textValue, true);
                    }
                }
            }
            // Example: "OEM/Conf2" writes "OemConf2Value" and "Custom/Conf1" writes
            // "CusConf1Value", in both cases through BytesToString on the parent device parameter.
            if(confNameParts[1] == "Conf1" || confNameParts[1] == "Conf2" || confNameParts[1] == "Conf3")
            {
                if (confNameParts[0] == "Custom")
                {
                        deviceBaseDataUsagePath = "Cus" + confNameParts[1] + "Value";
                }
                else if (confNameParts[0] == "OEM")
                {
                    deviceBaseDataUsagePath = "Oem" + confNameParts[1] + "Value";
                }

                BaseDeviceParameter deviceParameter = attribute.Parent as BaseDeviceParameter;
                if (deviceParameter != null)
                {
                    string textValue = deviceParameter.BytesToString(attributeValue);
                    deviceParameter.SetAttributeValue(deviceBaseDataUsagePath, textValue, true);
                }
            }
			}

		}

		/// <summary>
		/// In OnlineCompare mode the attribute itself is not changed. Instead its sibling
		/// attributes record whether the device value differs and, if it differs, the formatted
		/// device value. Outside that mode the attribute is changed only when its value differs.
		/// </summary>
		private void UpdateValueToAttribute(IAttribute attribute, object attributeValue, string currentUsecase)
		{

			if ((attribute != null) && "OnlineCompare".Equals(currentUsecase) &&
				postUploadParameters != null && !postUploadParameters.Contains(attribute.Parent.Id))
			{
				// Equals on boxed values also compares their types, so a ushort 5 and an int 5
				// count as different.
				bool evalCompare = attribute.AsObject().Equals(attributeValue);
				IAttribute compareValueAttribute = attribute.Parent.GetChild("ATB#CompareValue") as IAttribute;
				IAttribute differenceValueAttribute = attribute.Parent.GetChild("ATB#IsDifferentFromValue") as IAttribute;

				if (evalCompare && differenceValueAttribute != null)
					differenceValueAttribute.ChangeFrom(this, false, true);
				else if (compareValueAttribute != null && differenceValueAttribute != null && attributeValue != null)
				{
					// Asks the ParametersManagerServices internal service to format the raw device
					// value. The first result is stored as text in CompareValue, and the parameter
					// is flagged as different.
					object[] results = kernel.ServicesManager.ExecuteInternalService(
						"ParametersManagerServices",
						new object[] { PMServicesType.GetFormattedValueFromDevice, attribute, attributeValue.ToString() });

					if (results != null)
					{
						String compareValue = results[0] as String;
						compareValueAttribute.ChangeFrom(this, compareValue, true);
						differenceValueAttribute.ChangeFrom(this, true, true);
					}
				}
			}
            else if (attribute != null && !attribute.AsObject().Equals(attributeValue))
            {
                attribute.ChangeFrom(this, attributeValue, true);
            }
		}


		/// <summary>
		/// Computes a 16-bit CRC with the reflected polynomial 0xA001, starting from 0xFFFF, over
		/// every byte except the last two. It stores the high byte in CRC[0] and the low byte in
		/// CRC[1], so CRC must hold at least two bytes.
		/// </summary>
		protected virtual void GetCRC(byte[] message, ref byte[] CRC)
		{
			ushort CRCFull = 0xFFFF;
			byte CRCHigh = 0xFF;
			byte CRCLow = 0xFF;

			for (int i = 0; i < (message.Length - 2); i++)
			{
				CRCFull = (ushort)(CRCFull ^ message[i]);

				for (int j = 0; j < 8; j++)
				{
					ushort lsb = (ushort)(CRCFull & 1);
					// The mask clears the top bit after the shift, which keeps the register a
					// plain 16-bit right shift before the conditional XOR.
					CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);

					if (lsb == 1)
					{
						CRCFull = (ushort)(CRCFull ^ 0xA001);
					}
				}
			}
			CRC[0] = CRCHigh = (byte)((CRCFull >> 8) & 0xFF);
			CRC[1] = CRCLow = (byte)(CRCFull & 0xFF);
		}
		/// <summary>
		/// byte0 is the most significant byte. Example: 0x01, 0x02 gives 258.
		/// </summary>
		public static ushort FromByteTo16(byte byte0, byte byte1)
		{
			return (ushort)((byte0 * 256) + byte1);
		}

		/// <summary>
		/// Example: 0xFF, 0xFE gives 65534, which the cast turns into -2.
		/// </summary>
		public static short FromByteToInt16(byte byte0, byte byte1)
		{
			return (short)(byte1 + (byte0 << 8));
		}

		/// <summary>
		/// The bytes are reversed on little-endian hosts, so byte0 is always the most significant
		/// byte. Example: 00 00 01 00 gives 256.
		/// </summary>
		internal static uint FromByteTo32(byte byte0, byte byte1, byte byte2, byte byte3)
		{
			uint result = 0;
			if (BitConverter.IsLittleEndian)
			{
				result = BitConverter.ToUInt32(new byte[] { byte3, byte2, byte1, byte0 }, 0);
			}
			else
			{
				result = BitConverter.ToUInt32(new byte[] { byte0, byte1, byte2, byte3 }, 0);
			}
			return result;
		}
		/// <summary>
		/// byte0 is the most significant byte. In an unchecked context values with byte0 of 0x80 or
		/// more wrap to negative numbers. Example: FF FF FF FE gives -2.
		/// </summary>
		public static int FromByteToInt32(byte byte0, byte byte1, byte byte2, byte byte3)
		{
			return (byte0 * 16777216) + (byte1 * 65536) + (byte2 * 256) + byte3;
		}
	}
}

/*
 * Writes a safety password into a fixed binary file layout and reads such a file back into
 * password attributes. EncodeContent calls Initialize to resolve the drive, safety and system
 * parameter bricks. EncodedContent then writes a header, two items (the second carrying the safety
 * DTM password bytes), zero padding and a reversed CRC. WriteInFile checks the incoming length
 * against the item size stored in the file content and saves the raw file as Base64. It then uses
 * GetActualData to pull out the password bytes, which go to the drive password attribute and,
 * under a condition, to the safety password attribute. Initialize must run before either path,
 * because both rely on models and bricks it caches in fields.
 */
using CommonDtmShared;
using CommonDtmShared.SafetyModule;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using System.Collections;
using DD.FM;
using RENLAVO.SysDev.Architecture;

namespace CommonSafetyEncoder
{
    public class SafetyCustomFileEncoder : FileEncoder
    {
        private string _safetyScreenNavigation = "";
        /// <summary>
        /// Offset of the 2-byte payload length of the second item. EncodedContent writes 6 at bytes
        /// 20–21 and the password from byte 22, and GetActualData reads the length back from here.
        /// </summary>
        protected UInt16 ItemSizeIndex = 20;
        protected UInt16 NumberOfObjects = 1;
        protected UInt16 NumberOfItems = 2;
        protected UInt16 FirstItemId = 1;
        protected UInt16 SecondItemId = 2;
        /// <summary>
        /// Offset of the object-size field, which EncodedContent skips while writing the header and
        /// fills in last.
        /// </summary>
        protected UInt16 ObjectSizeIndex = 4;
        /// <summary>
        /// Added to the 36-byte second item to give an object size of 48, which covers bytes 6 to
        /// 53 of the encoded buffer.
        /// </summary>
        protected UInt16 ObjectDataInitialSize = 12;
        private string useCase = System.String.Empty;
        /// <summary>
        /// Overwritten on each encoding with the bytes returned for the system device brick.
        /// </summary>
        private Byte[] SafetyPasswordBytes = new Byte[6];
        /// <summary>
        /// XORed byte by byte with the first six payload bytes in WriteInFile before they are
        /// turned into ASCII text.
        /// </summary>
        Byte[] salt = new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// WriteInFile accepts a file only when its length equals the item size read from content
        /// element 0 plus this value.
        /// </summary>
        public int HeaderAndCRCDataSize { get; set; } = 12;

        // New File Encoding Path
        protected const string DeviceParametersModelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";
        private const string SystemDeviceModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string SM_DTM_DRIVE_PWD = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_DRV_PWD";
        private const string SM_DTM_PWD = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD";
        private const string SafetyScreenNavigationAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#SafetyScreenNavigationUC|ATB#value";
        private const string ExtraDataPath = "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private IAttribute _safetyScreenNavigationAttribute;
        protected IModel SafetydeviceParametersModel;
        protected IModel DeviceParametersModel;
        private int num;
        protected const string safetyDeviceModel = "DEV#Drive$DEV#OB3#DeviceModule.DD.Device";
        private ParametersManager.Architecture.ParametersManagerBrick systemDeviceBrick;

        /// <summary>
        /// Accepts any target and data; the length check happens later in WriteInFile.
        /// </summary>
        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            return true;
        }

        /// <summary>
        /// Returns null here, so callers get encoded bytes only through the overloads that take a
        /// configuration name.
        /// </summary>
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            return null;
        }

        public override byte[] EncodeContent(IFileContent fileToEncode, string confName)
        {
            // Forwards with an empty argument array so the same Initialize-then-encode path runs.
            return EncodeContent(fileToEncode, confName, new object[0]);
        }

        public override byte[] EncodeContent(IFileContent fileToEncode, string confName, params object[] arguments)
        {
            // Must come first, because EncodedContent reads DeviceParametersModel and
            // systemDeviceBrick, which Initialize fills.
            Initialize();
            return EncodedContent(fileToEncode);

        }

        /// <summary>
        /// Returns an empty array when the content list is null or empty or the safety model is
        /// missing. Otherwise it returns writeIndex data bytes followed by four CRC bytes.
        /// </summary>
        private byte[] EncodedContent(IFileContent fileToEncode)
        {
            // Retrieve the drive password
            SafetyModuleUtilityClass safetyModuleUtilityClass = new SafetyModuleUtilityClass();
            // get all the fileContents attributes
            IList<FileContentElement> fileContentElem = fileToEncode.GetContent();
            Byte[] encodedData = new Byte[0];
            Byte[] actualData = null;


            if (fileContentElem != null && fileContentElem.Count > 0)
            {

                // Get File Value
                IAttribute fileValue = fileContentElem[2]?.GetAttribute();

                if (fileValue != null)
                {
                    string currentValue = fileValue.AsString();

                    if (currentValue != null && !currentValue.Equals("0"))
                    {
                        Byte[] fileBuffer = System.Convert.FromBase64String(currentValue);
                        actualData = GetActualData(fileBuffer);

                        Byte[] drivePasswordBytes = safetyModuleUtilityClass.GetPasswordByteFromCompatData(DeviceParametersModel);

                        if (!drivePasswordBytes.SequenceEqual(actualData))
                        {
                            actualData = drivePasswordBytes;
                        }

                    }
                    else
                    {
                        actualData = safetyModuleUtilityClass.GetPasswordByteFromCompatData(DeviceParametersModel);
                    }

                }


                // 100 bytes is more than the 54 bytes this layout writes when the password has six
                // bytes.
                Byte[] givenData = new Byte[100];
                Byte[] actualCRCBuffer = new Byte[0];

                // Get the Model for Safety Device
                if (SafetydeviceParametersModel != null)
                {
                    SafetyPasswordBytes = safetyModuleUtilityClass.GetSafetyDtmPasswordBytes(systemDeviceBrick);

                    int writeIndex = 0;

                    // Header
                    Byte[] noOfObjects = System.BitConverter.GetBytes(NumberOfObjects);
                    givenData[writeIndex++] = noOfObjects[0];
                    givenData[writeIndex++] = noOfObjects[1];

                    UInt16 numItems;
                    // Element 1 holds the item count as text; if it fails to parse, TryParse
                    // leaves 0 and 0 is written.
                    UInt16.TryParse(fileContentElem[1].GetAttribute()?.AsString(), out numItems);
                    Byte[] numItemsSafety = System.BitConverter.GetBytes(numItems);
                    givenData[writeIndex++] = numItemsSafety[0];
                    givenData[writeIndex++] = numItemsSafety[1];

                    // Bytes 4–5 are left for the object size, which is filled in after the items
                    // are written.
                    writeIndex += 2;

                    Byte[] numItemsBytes = System.BitConverter.GetBytes(NumberOfItems);
                    givenData[writeIndex++] = numItemsBytes[0];
                    givenData[writeIndex++] = numItemsBytes[1];

                    Byte[] itemId = System.BitConverter.GetBytes(FirstItemId);
                    givenData[writeIndex++] = itemId[0];
                    givenData[writeIndex++] = itemId[1];

                    Byte[] noOfElements = System.BitConverter.GetBytes((UInt16)2);
                    givenData[writeIndex++] = noOfElements[0];
                    givenData[writeIndex++] = noOfElements[1];

                    givenData[writeIndex++] = 1;
                    givenData[writeIndex++] = 0;

                    itemId = System.BitConverter.GetBytes(SecondItemId);
                    givenData[writeIndex++] = itemId[0];
                    givenData[writeIndex++] = itemId[1];
                    int actualPasswordLength = 36;
                    // Only the low two bytes of the int are written, giving a declared length of
                    // 36 at bytes 16–17.
                    byte[] array = System.BitConverter.GetBytes(actualPasswordLength);
                    givenData[writeIndex++] = array[0];
                    givenData[writeIndex++] = array[1];
                    givenData[writeIndex++] = 1;
                    givenData[writeIndex++] = 0;
                    // The count 6 lands at bytes 20–21, exactly at ItemSizeIndex, so GetActualData
                    // reads it back as the payload length.
                    noOfElements = System.BitConverter.GetBytes(6);
                    givenData[writeIndex++] = noOfElements[0];
                    givenData[writeIndex++] = noOfElements[1];


                    foreach (byte b in SafetyPasswordBytes)
                    {
                        givenData[writeIndex++] = b;
                    }

                    // With a six-byte password, bytes 18 to 53 (flag, count, password and these 26
                    // zero bytes) add up to the declared 36, and writeIndex ends at 54.
                    writeIndex += 26;

                    // 12 + 36 = 48, written little-endian or big-endian according to
                    // BitConverter's platform order, at bytes 4–5.
                    Byte[] actualLength = System.BitConverter.GetBytes((UInt16)(ObjectDataInitialSize + actualPasswordLength));
                    givenData[ObjectSizeIndex] = actualLength[0];
                    givenData[ObjectSizeIndex + 1] = actualLength[1];

                    // Four extra bytes hold the CRC; for a six-byte password the buffer is 58
                    // bytes, with data in bytes 0–53.
                    encodedData = new Byte[writeIndex + 4];

                    System.Array.Copy(givenData, encodedData, writeIndex);

                    // The CRC covers the whole buffer, including the four trailing bytes that are
                    // still zero at this point.
                    actualCRCBuffer = CRC32.ComputeCRC(encodedData);

                    int index = 0;
                    // CRC bytes are copied in reverse order, starting at writeIndex.
                    for (int crcIndex = actualCRCBuffer.Length - 1; crcIndex >= 0; crcIndex--)
                    {
                        encodedData[writeIndex + index] = actualCRCBuffer[crcIndex];
                        index++;
                    }

                }

            }
            return encodedData;
        }

        /// <summary>
        /// Resolves the device brick for the current domain on every access; nothing is cached.
        /// </summary>
        DeviceBrick DeviceBrick
        {
            get
            {
                string deviceId = kernel.DomainId + "#DEV#Drive$DEV#OB3#DeviceModule.DD.Device";
                return kernel.ElementsProvider.GetElement<DeviceBrick>(deviceId);
            }
        }

        /// <summary>
        /// Each brick is resolved only while its field is null, so repeated calls reuse the cached
        /// values. systemDeviceBrick is set only in the same branch as DeviceParametersModel.
        /// </summary>
        private void Initialize()
        {
            if (DeviceParametersModel == null)
            {
                // Get the Drive Device Brick from Elements Provider
                ParametersManager.Architecture.ParametersManagerBrick drivedeviceBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + DeviceParametersModelPath);
                DeviceParametersModel = drivedeviceBrick.GetModel("DeviceParameters");

                // Get the System Device Brick from Elements Provider
                systemDeviceBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + SystemDeviceModuleElementId);

            }

            // The safety model is checked on its own, so a missing one is looked up again on the
            // next call even when the drive model is cached.
            if (SafetydeviceParametersModel == null) // If the model is not found, recreate it
            {
                ParametersManager.Architecture.ParametersManagerBrick SafetydeviceBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + SafetyDeviceParametersModelPath);

                // Get the Model for Safety Device
                SafetydeviceParametersModel = SafetydeviceBrick.GetModel("DeviceParameters");
            }

            if (_functionManager == null)
            { 
                // The function manager is used here only to show the corrupted-file dialog.
                _functionManager = kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
            }
        }

        protected DD.FM.Architecture.FunctionsManagerBrick _functionManager;

        const string FunctionsManagerBrickPath = "FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Does nothing when the file content or the data is null or empty.
        /// </summary>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string configName, string currentUsecase)
        {
            Initialize();
            if (fileToEncode != null && fileData != null && fileData.Length != 0)
            {
                IAttribute dataSizeAttribute;
                // get all the fileContents attributes
                IList<FileContentElement> FileContentElem = fileToEncode.GetContent();

                if (FileContentElem != null && FileContentElem.Count > 0)
                {
                    Int16 itemSizeCRCFile;
                    // Element 0 holds the item size as displayed text; a failed parse leaves 0, so
                    // only a 12-byte file would then pass the check.
                    Int16.TryParse(FileContentElem[0]?.GetAttribute()?.AsDisplayedValue(), out itemSizeCRCFile);

                    // Example: an item size of 46 requires a 58-byte file. Any other length shows
                    // the warning and changes no attribute.
                    if (fileData.Length.Equals(itemSizeCRCFile + HeaderAndCRCDataSize))
                    {
                        // Get File Value
                        dataSizeAttribute = FileContentElem[2].GetAttribute();

                        if (dataSizeAttribute != null)
                        {
                            string encodedString = System.Convert.ToBase64String(fileData);
                            // The raw file is saved as Base64 before the password is extracted, so
                            // EncodedContent later reads the same bytes from element 2.
                            dataSizeAttribute.ChangeFrom(this, encodedString, true);
                        }

                        // Remove the Header and CRC data
                        Byte[] actualData = GetActualData(fileData);
                        Byte[] fileDataToBeEncrypted = new Byte[0];

                        // A payload shorter than six bytes, including the empty array from
                        // GetActualData, leaves both passwords untouched.
                        if (actualData != null && actualData.Length >= 6)
                        {
                            fileDataToBeEncrypted = new Byte[6];
                            Array.Copy(actualData, 0, fileDataToBeEncrypted, 0, 6);

                            // Apply the stored authentication code 1 to fileData to decrypt the new password
                            if (fileDataToBeEncrypted != null && fileDataToBeEncrypted.Length != 0)
                            {
                                Byte[] dataBuffer = new Byte[6];

                                for (int index = 0; index < 6; index++)
                                {
                                    dataBuffer[index] = (Byte)(fileDataToBeEncrypted[index] ^ salt[index]);
                                }

                                // Get the Driver Password Element
                                if ((systemDeviceBrick.GetElement(SM_DTM_DRIVE_PWD) is IAttribute drivePasswordAttribute))
                                {
                                    
                                    // Each byte becomes one ASCII character; Encoding.ASCII turns
                                    // bytes above 0x7F into '?'.
                                    string safetyPwdFile = Encoding.ASCII.GetString(dataBuffer);
                                    // The drive password is always replaced once a six-byte
                                    // payload is present.
                                    drivePasswordAttribute.ChangeFromString(this, safetyPwdFile, true);
                                    if (systemDeviceBrick.GetElement(SM_DTM_PWD) is IAttribute safetyPasswordAttribute)
                                    {
                                        if (kernel != null)
                                        {
                                            string extraDataPath = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                                            ParametersManager.Architecture.ParametersManagerBrick settings = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(extraDataPath);
                                            // The navigation attribute is refreshed only when the
                                            // extra-data brick and its port exist; otherwise the
                                            // value cached from an earlier call stays in use.
                                            if (settings?.parameterManagerPort != null)
                                            {                                                
                                                _safetyScreenNavigationAttribute = settings?.parameterManagerPort.GetAttribute(SafetyScreenNavigationAttributePath);
                                            }
                                        }

                                        if (_safetyScreenNavigationAttribute != null)
                                        {
                                            _safetyScreenNavigation = _safetyScreenNavigationAttribute.AsObject().ToString();
                                            // The safety password is written only when it is
                                            // currently empty or when the navigation value reads
                                            // "7".
                                            if (safetyPasswordAttribute.AsString().Equals(string.Empty) || _safetyScreenNavigation.Equals("7"))
                                            {                                                
                                                safetyPasswordAttribute.ChangeFromString(this, safetyPwdFile, true);
                                            }    
                                        }
                                        
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        MsgConf mssg = new MsgConf(MsgIco.Warning, MsgStyle.Todo, MsgBt.OkCancel, CommonSafetyCustomFileEncoder.Properties.Resource1.Warning);
                        // The dialog is shown only if Initialize resolved the function manager.
                        _functionManager?.DisplayMessageDialogBox(mssg, new List<string>() { CommonSafetyCustomFileEncoder.Properties.Resource1.FileCorrupted });
                        
                    }
                }
                
            }
            
        }

        /// <summary>
        /// Returns the payload of the second item: the UInt16 length at ItemSizeIndex and the bytes
        /// that follow it. For a buffer from EncodedContent it reads 6 from bytes 20–21 and returns
        /// bytes 22–27. A null buffer, one shorter than 22 bytes, or one whose stated length runs
        /// past its end gives an empty array.
        /// </summary>
        private Byte[] GetActualData(Byte[] fileData)
        {
            Byte[] actualData = new Byte[0];

            if (fileData != null && fileData.Length >= ItemSizeIndex + 2)
            {
                Byte[] tempData = new Byte[2];
                tempData[0] = fileData[ItemSizeIndex];
                tempData[1] = fileData[ItemSizeIndex + 1];
                UInt16 actualDataSize = System.BitConverter.ToUInt16(tempData, 0);
                // Keeps the copy inside the buffer; for example, a length of 40 in a 58-byte file
                // needs 62 bytes, so the result stays empty.
                if ((long)ItemSizeIndex + 2 + actualDataSize <= fileData.Length)
                {
                    actualData = new Byte[actualDataSize];
                    Array.Copy(fileData, (ItemSizeIndex + 2), actualData, 0, (int)actualDataSize);
                }
            }

            return actualData;
        }
    }
}

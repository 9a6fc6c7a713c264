/*
 * Builds a parameter file in memory from a header and a body, patches a length field and a CRC
 * into it, and sends it Base64-encoded inside an XML envelope to an external "OnDownloadData"
 * service. The outcome is shown to the user in a message box. ExecuteFunction drives the whole
 * sequence. PreparePrmFileHeader and PreparePrmFileBody supply the bytes.
 * PrepareTheCetControlDownloadData wraps them in XML, taking the device-derived file name from
 * GetDeviceName, and GetStatusMessageFromXML extracts the failure text from the reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using CommonDtmShared;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace CommonDtmFunctions.OfflineFdrTransfer
{
    public class PrmFileTransferService : FunctionService
    {
        /// <summary>
        /// Both identifiers hold the same value and are handed to the base class as the function
        /// model id and the service id.
        /// </summary>
        public const string MyFunctionModelId = "PrmFileTransferService";
        public const string ServiceId = "PrmFileTransferService";
        /// <summary>
        /// The {0} placeholder is filled with the kernel's domain id, giving an element path such
        /// as "D1#FunctionModule#FunctionModule.DD.UserFunctions".
        /// </summary>
        private const string FunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Path inside the extra-data parameter model to the attribute that holds the project's
        /// device name.
        /// </summary>
        private const string DeviceNamePath = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        private const string ExtradataParametermodelPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        private readonly FunctionsManagerBrick _functionManager;
        private IArchitectureElement _serviceOwner;
        protected readonly DeviceBrick _deviceBrick;

        /// <summary>
        /// Constructor
        /// </summary>
        public PrmFileTransferService(IArchitectureElement serviceOwner)
            : base(MyFunctionModelId, ServiceId, serviceOwner)
        {
            _serviceOwner = serviceOwner;
            // The owner must be a DeviceBrick; any other type makes this cast throw before the
            // function manager is resolved.
            _deviceBrick = (DeviceBrick)serviceOwner;
            _functionManager = _deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(FunctionManagerBrickPath, _deviceBrick.Kernel.DomainId));
        }

        /// <summary>
        /// Returns true on every path, including failures and caught exceptions, so callers learn
        /// the result only through the dialog shown to the user.
        /// </summary>
        protected override bool ExecuteFunction()
        {
            try
            {
                // One Yes/No info configuration is shared by the success dialog and the failure
                // dialog.
                MsgConf msgConf = new MsgConf
                {
                    defaultResultButton = MsgBt.eMsgDefaultYes,
                    buttonsList = MsgStyle.eMsgYesNo,
                    iconType = MsgIco.eMsgIcoInfo,
                    title = Resource.Offline_FDR_Transfer
                };

                // Without a functions manager no file is built and no dialog can be shown, so the
                // function does nothing.
                if (_functionManager != null)
                {
                    // The header comes first in the buffer, so the fixed offsets patched below
                    // refer to header bytes.
                    byte[] result1 = PreparePrmFileHeader();
                    byte[] result2 = PreparePrmFileBody();

                    // A null from either part silently skips the transfer.
                    if (result1 != null && result2 != null)
                    {
                        byte[] result = new byte[result1.Length + result2.Length];

                        int index = 0;
                        result1.CopyTo(result, index);
                        index += result1.Length;
                        result2.CopyTo(result, index);

                        //// Calculate the offset in file header which needs to be updated by the length of the message
                        index = 60;
                        // The combined buffer must be at least 62 bytes long, otherwise the writes
                        // below throw and land in the catch. Only two bytes of the length are
                        // stored, so on a little-endian machine a 70000-byte file (0x00011170)
                        // writes 0x70 and 0x11 and drops the upper bytes.
                        byte[] length = BitConverter.GetBytes(result.Length);

                        result[index++] = length[0];
                        result[index] = length[1];

                        ////calculate the CRC
                        byte[] crc = CRC32.ComputeCRC(result);

                        // The CRC is computed while the leading bytes still hold the header's
                        // values, then copied over those same leading bytes.
                        Array.Copy(crc, 0, result, 0, crc.Length);

                        string base64String = Convert.ToBase64String(result);

                        if (kernel != null && kernel.ServicesManager != null)
                        {
                            string xmlData = null;

                            // The byte count, not the Base64 length, is recorded as the stream
                            // size.
                            this.PrepareTheCetControlDownloadData(ref base64String, (uint)result.LongLength, out xmlData);

                            // The reply is expected to be an array whose first element is a bool
                            // success flag and whose second is an XML string carrying the status.
                            object[] argument = kernel.ServicesManager.ExecuteExternalService("OnDownloadData ", xmlData);

                            // A reply with fewer than two elements, or with the wrong element
                            // types, produces no dialog at all.
                            if (argument != null && argument.Length > 1)
                            {
                                if (argument[0] is bool && argument[1] is string)
                                {
                                    bool isSuccessful = (bool)argument[0];
                                    string status = GetStatusMessageFromXML(argument[1].ToString());

                                    if (isSuccessful)
                                    {
                                        _functionManager.DisplayMessageDialogBox(msgConf, new List<string>() { Resource.OfflineFDR_Transfer_Success });
                                    }
                                    else
                                    {
                                        // The status text is appended directly to the failure
                                        // message; an empty or null status adds nothing.
                                        _functionManager.DisplayMessageDialogBox(msgConf, new List<string>() { Resource.OfflineFDR_Transfer_Failure + status });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including ones raised in the helpers, is only traced, and the
                // user sees no dialog.
                Trace.WriteLine("OnDownloadData:exception" + e.Message);
            }

            return true;
        }

        private string GetStatusMessageFromXML(string xmlToDecode)
        {
            // Empty or null input yields an empty string.
            string statusMessage = "";
            //// Not empty check
            if (!string.IsNullOrEmpty(xmlToDecode))
            {
                XmlReaderSettings settings = new XmlReaderSettings
                {
                    IgnoreComments = true,
                    IgnoreWhitespace = true,
                    IgnoreProcessingInstructions = true
                };
                XmlReader reader = XmlReader.Create(new StringReader(xmlToDecode), settings);
                // Stops at the first element named Status at any depth. If there is none, the
                // empty string is kept.
                if (reader.ReadToFollowing("Status"))
                {
                    // XmlReader.GetAttribute returns null when the Status element lacks a
                    // statusMessage attribute.
                    statusMessage = reader.GetAttribute("statusMessage");
                }
            }
            return statusMessage;
        }

        /// <summary>
        /// PreparePrmFileHeader
        /// </summary>
        /// <returns></returns>
        protected virtual byte[] PreparePrmFileHeader()
        {
            //// Get the header from StandardHeader class
            PrmStandardHeader header = new PrmStandardHeader();
            // This is an override point. Together with PreparePrmFileBody it defines the bytes
            // that ExecuteFunction concatenates.
            return header.GetData(_deviceBrick.Kernel);
        }

        /// <summary>
        /// PreparePrmFileBody
        /// </summary>
        /// <returns></returns>
        protected virtual byte[] PreparePrmFileBody()
        {
            PrepareFileUtility fileUtility = new PrepareFileUtility(_deviceBrick);
            return fileUtility.PrepareFileContent();
        }

        /// <summary>
        /// PrepareTheCetControlDownloadData
        /// </summary>
        /// <param name="dataStream"></param>
        /// <param name="dataSize"></param>
        /// <param name="cetControlDownloadString"></param>
        private void PrepareTheCetControlDownloadData(ref string dataStream, ulong dataSize, out string cetControlDownloadString)
        {
            // Stays null if the serialized file cannot be found afterwards. ExecuteFunction then
            // sends a null payload.
            cetControlDownloadString = null;
            CetControlDownloadData cetControlDownloadData = new CetControlDownloadData();
            // The extended identifier is the device name with ".prm" appended, which names the
            // file on the receiving side.
            CetControlDownloadDataDownloadInfo downloadInfo = new CetControlDownloadDataDownloadInfo()
            {
                serviceCode = "0",
                serviceType = CetControlDownloadDataDownloadInfoServiceType.ftp,
                extendedIdentifier = GetDeviceName()
            };
            CetControlDownloadDataDownloadInfoStream dataStreamInfo = new CetControlDownloadDataDownloadInfoStream()
            {
                dataSize = dataSize,
                mimetype = CetControlDownloadDataDownloadInfoStreamMimetype.applicationbase64,
                dataStream = dataStream
            };
            downloadInfo.Stream = dataStreamInfo;
            cetControlDownloadData.DownloadInfo = downloadInfo;
            // A decimal literal is used so the serializer writes the version as 1.0.
            cetControlDownloadData.version = 1.0m;

            XmlSerializer serializer = new XmlSerializer(cetControlDownloadData.GetType());
            // The envelope is serialized through a fixed-name file in the temp directory, read
            // back as text and then deleted.
            string tempFile = Path.GetTempPath() + "CetControlDownloadData.xml";
            using (XmlWriter writer = XmlWriter.Create(tempFile))
            {
                serializer.Serialize(writer, cetControlDownloadData);
            }

            if (File.Exists(tempFile))
            {
                cetControlDownloadString = File.ReadAllText(tempFile);
                File.Delete(tempFile);
            }
        }

        /// <summary>
        /// Get Device Name
        /// </summary>
        /// <returns></returns>
        private string GetDeviceName()
        {
            string deviceName = string.Empty;
            // A missing parameter model throws here, and the exception reaches the catch in
            // ExecuteFunction.
            IAttribute deviceNameparam = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(ExtradataParametermodelPath, kernel.DomainId)).GetElement(DeviceNamePath) as IAttribute;
            if (deviceNameparam != null)
            {
                deviceName = deviceNameparam.AsString();
            }
            // The suffix is always appended, so a missing attribute yields just ".prm".
            deviceName += ".prm";
            return deviceName;
        }

        /// <summary>
        /// Sets the 2 byte CRC value in \p crc.
        /// </summary>
        /// <param name="message">Message of which we want to calculate CRC16</param>
        /// <param name="crc">16-bit CRC of \p message.</param>
        public virtual void GetCRC(byte[] message, ref byte[] crc)
        {
            // Computes a 16-bit CRC starting from 0xFFFF. The caller's crc array must hold at
            // least two bytes.
            ushort crcValue = 0xffff;
            // Starts at index 2, so the first two bytes are excluded. A message of two bytes or
            // fewer leaves the value at 0xFFFF, giving {0xFF, 0xFF}.
            for (int i = 2; i < message.Length; i++)
            {
                byte b = message[i];
                crcValue ^= b;
                for (int j = 0; j < 8; j++)
                {
                    // Each bit is shifted out to the right, and 40961 (0xA001) is XORed in
                    // whenever the dropped bit was 1.
                    ushort lsb = (ushort)(crcValue & 0x0001);
                    crcValue = (ushort)((crcValue >> 0x0001) & 0x7fff);
                    if (lsb == 1)
                    {
                        crcValue ^= (ushort)40961;
                    }
                }
            }
            // Stored high byte first.
            crc[0] = (byte)((crcValue >> 8) & 0xff);
            crc[1] = (byte)(crcValue & 0xff);
        }
    }
}

/*
 * Parses the first argument as an XML string. If the root element is named Data, its text is
 * base64-decoded and the bytes go to the device service SetDataFromImportExcel. That service's
 * boolean result is returned in a one-element array.
 */
namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using global::System;
    using global::System.Xml;

    /// <summary>Excel data import service</summary>
    [DefaultService(true)]
    public class ImportExcelData : SynchronousService
    {
        public const string _ServiceId = "ExcelData";

        private readonly SystemDeviceBrick systemDevice;

        public ImportExcelData(SystemDeviceBrick serviceOwner) : base(_ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // Stays true when the root element is not Data, so that case reports success without
            // calling the device.
            bool setDataSuccess = true;
            byte[] decodedBytes = null;
            var wsbFile = (string)arguments[0];
            var importData = new XmlDocument();
            importData.XmlResolver = null;
            importData.LoadXml(wsbFile);
            if (importData.DocumentElement != null && importData.DocumentElement.Name == "Data")
            {
                // Base64 text that cannot be decoded throws FormatException, and this method does
                // not catch it.
                decodedBytes = Convert.FromBase64String(importData.DocumentElement.InnerText);
            }
            if(decodedBytes != null)
            {
                setDataSuccess = (bool)systemDevice.ExecuteSynchronousDeviceService("SetDataFromImportExcel", new[] { decodedBytes })[0];
            }
            return new object[]
                {
                    setDataSuccess
                };
        }
    }
}

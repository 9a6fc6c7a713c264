/*
 * Reads drive parameters and Ethernet settings, either from the project's stored configuration or
 * live from the device through the protocols manager's communication services. PostUpload collects
 * the mbAddress values of one parameter group, reads them all in one non-consecutive read and
 * writes the results back to the parameters, or in the OnlineCompare use case records which values
 * differ. The four Ethernet methods each fill an EthernetInfo. The project variants join fixed
 * parameter codes into dotted strings, while the device variants read one object whose byte
 * payload GetIp splits into addresses and GetIPMode turns into a display label. A live read is
 * skipped when there is no protocols manager or it reports a timeout.
 */
using System.Collections.Generic;
using ParametersManager;

namespace BelroRa.Common
{
    /// <summary>
    /// Utilities to read parameters from a device.
    /// </summary>
    public class ReadParamsUtility
    {
        /// <summary>
        /// Name of the service that reads non-consecutive parameters.
        /// </summary>
        private const string ReadParamsNonConsService = "ReadParamsNonCons";

        /// <summary>
        /// Index of the status in the result object.
        /// </summary>
        private const ushort StatusIndex = 0;

        /// <summary>
        /// Index of the result in the result object.
        /// </summary>
        private const ushort ResultIndex = 1;

        /// <summary>
        /// Result length of the call to read non-consecutive parameters.
        /// </summary>
        private const ushort ReadNonConscParamsResLength = 2;

        /// <summary>
        /// Post upload method for embedded and option ethernet cards in VFD/MCD.
        /// </summary>
        /// <param name="deviceBrick">Device brick.</param>
        /// <param name="groupToUpdate">Name of group to be post uploaded.</param>
        /// <param name="currentUsecase">Current usecase of the ParameterEditor.</param>
        /// <returns>True if the post upload call has been made, false otherwise.</returns>
        public bool PostUpload(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, string groupToUpdate, string currentUsecase)
        {
            // Becomes true as soon as the read service is invoked, whatever it returns, so a
            // failed or malformed reply still yields true.
            bool isCallDone = false;
            IList<ParametersManager.Valorizations.Parameters.IParameter> paramList = null;

            // Without a "DeviceParameters" model, paramList stays null and the method returns
            // false without contacting the device.
            var deviceModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            if (deviceModel != null)
            {
                var currentGroup = deviceModel.GetGroup(groupToUpdate as string);
                if (currentGroup == null)
                {
                    // An unknown group name ends the call with false before anything is read.
                    return false;
                }

                paramList = currentGroup.GetParameters();
            }

            if (paramList != null)
            {
                var paramCount = paramList.Count;
                // Slots are positional: mbAddresses[i] belongs to paramList[i]. A null parameter,
                // or one without a UInt16 mbAddress attribute, leaves a null slot rather than
                // shifting later addresses, so replies can be matched back by index.
                var mbAddresses = new object[paramCount];
                object[] result = null;
                int i = 0;

                foreach (var param in paramList)
                {
                    if (param != null)
                    {
                        var mbAddress = param.GetAttribute("mbAddress") as ParametersManager.Valorizations.Attributes.UInt16Attribute;
                        if (mbAddress != null)
                        {
                            mbAddresses[i] = mbAddress.Value;
                        }
                    }

                    i++;
                }

                // With no protocols manager, or one in timeout, result stays null, nothing is
                // updated and the method returns false.
                if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    result = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, mbAddresses);
                    isCallDone = true;
                }

                // The reply is accepted only if it has exactly two elements and the first is a
                // bool that is true; the second holds one read result per requested address.
                if (result != null && result.Length == ReadNonConscParamsResLength
                    && (result[StatusIndex] is bool)
                    && (bool)result[StatusIndex])
                {
                    var readParamResult = (DriveTransportServices.DriveTransportTypes.ReadParamResult[])result[ResultIndex];
                    if (readParamResult != null)
                    {
                        for (int index = 0; index < readParamResult.Length; index++)
                        {
                            // Results are applied only when the reply holds one entry per
                            // requested parameter; otherwise the first iteration breaks and no
                            // parameter is touched.
                            if (readParamResult.Length != paramCount)
                            {
                                break;
                            }

                            var outputAttribute = paramList[index].GetAttribute("Value");
                            // Entries whose code is not NoError are skipped, leaving that
                            // parameter's stored value unchanged.
                            if ((int)readParamResult[index].result == (int)DriveTransportServices.DriveTransportTypes.InternalModbusCode.NoError)
                            {
                                var data = readParamResult[index].value;

                                // In the OnlineCompare use case the read value is only compared
                                // with the stored Value and is never written into it.
                                if ("OnlineCompare".Equals(currentUsecase))
                                {
                                    // The comparison is on strings: the Value attribute's AsString
                                    // against the read value formatted with the invariant culture,
                                    // so a stored "50" and a read 50 count as equal.
                                    bool isEqual = outputAttribute.AsString().Equals(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                    var compareValueAttribute = outputAttribute.Parent.GetChild("ATB#CompareValue") as ParametersManager.Valorizations.Attributes.IAttribute;
                                    var isDifferentFromValueAttribute = outputAttribute.Parent.GetChild("ATB#IsDifferentFromValue") as ParametersManager.Valorizations.Attributes.IAttribute;
                                    // An equal value clears IsDifferentFromValue; a differing
                                    // value is recorded only when both sibling attributes,
                                    // CompareValue and IsDifferentFromValue, exist.
                                    if (isEqual && isDifferentFromValueAttribute != null)
                                    {
                                        isDifferentFromValueAttribute.ChangeFrom(this, false, true);
                                    }
                                    else if (compareValueAttribute != null && isDifferentFromValueAttribute != null)
                                    {
                                        // The raw read value goes through the
                                        // ConvertToExternalValue service of
                                        // ParametersManagerServices, and the first element of its
                                        // reply, taken as a string, is what CompareValue receives.
                                        object[] parametersManagerServicesResult = deviceBrick.Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", new object[] { ParametersManager.Services.PMServicesType.ConvertToExternalValue, outputAttribute, data.ToString() });
                                        if (parametersManagerServicesResult != null)
                                        {
                                            string convertedValue = parametersManagerServicesResult[0] as string;
                                            compareValueAttribute.ChangeFrom(this, convertedValue, true);
                                            isDifferentFromValueAttribute.ChangeFrom(this, true, true);
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside OnlineCompare the read value overwrites the Value
                                    // attribute, with the device brick passed as the source of the
                                    // change.
                                    outputAttribute.ChangeFrom(deviceBrick, data, true);
                                }
                            }
                        }
                    }
                }
            }

            return isCallDone;
        }

        /// <summary>
        /// Method to get emdedded ethernet information from the project RAM.
        /// </summary>
        /// <param name="ramConfiguration">RAM configuration containing the parameters to read.</param>
        /// <returns>Embedded ethernet information.</returns>
        public static CommonDtmShared.Ethernet.EthernetInfo GetEmbeddedEthernetInfoFromProject(ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration)
        {
            var ethernet = new CommonDtmShared.Ethernet.EthernetInfo();

            // The name comes from the eight PAN parameters in the project, not from the device.
            ethernet.DeviceName = GetDeviceNameFromProject(ramConfiguration);

            var value = ramConfiguration.GetParameter("IM00").GetAttribute("Value");
            // The boxed value must be a short, because unboxing to any other type throws
            // InvalidCastException; the label is the attribute's displayed text for that value.
            ethernet.IPMode = (short)value.AsObject();
            ethernet.IPModeLabel = value.AsDisplayedValue();

            string ip1 = ramConfiguration.GetParameter("IC01").GetAttribute("Value").AsString();
            string ip2 = ramConfiguration.GetParameter("IC02").GetAttribute("Value").AsString();
            string ip3 = ramConfiguration.GetParameter("IC03").GetAttribute("Value").AsString();
            string ip4 = ramConfiguration.GetParameter("IC04").GetAttribute("Value").AsString();
            ethernet.IPAddess = string.Format("{0}.{1}.{2}.{3}", ip1, ip2, ip3, ip4);

            string subNetMask1 = ramConfiguration.GetParameter("IM01").GetAttribute("Value").AsString();
            string subNetMask2 = ramConfiguration.GetParameter("IM02").GetAttribute("Value").AsString();
            string subNetMask3 = ramConfiguration.GetParameter("IM03").GetAttribute("Value").AsString();
            string subNetMask4 = ramConfiguration.GetParameter("IM04").GetAttribute("Value").AsString();
            ethernet.SubnetMask = string.Format("{0}.{1}.{2}.{3}", subNetMask1, subNetMask2, subNetMask3, subNetMask4);

            string gateway1 = ramConfiguration.GetParameter("IG01").GetAttribute("Value").AsString();
            string gateway2 = ramConfiguration.GetParameter("IG02").GetAttribute("Value").AsString();
            string gateway3 = ramConfiguration.GetParameter("IG03").GetAttribute("Value").AsString();
            string gateway4 = ramConfiguration.GetParameter("IG04").GetAttribute("Value").AsString();
            ethernet.Gateway = string.Format("{0}.{1}.{2}.{3}", gateway1, gateway2, gateway3, gateway4);

            return ethernet;
        }

        /// <summary>
        /// Method to get the option ethernet information from the project RAM.
        /// </summary>
        /// <param name="ramConfiguration">RAM configuration containing the parameters to read.</param>
        /// <returns>Option ethernet information.</returns>
        public static CommonDtmShared.Ethernet.EthernetInfo GetOptionEthernetInfoFromProject(ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration)
        {
            var ethernet = new CommonDtmShared.Ethernet.EthernetInfo();

            ethernet.DeviceName = GetDeviceNameFromProject(ramConfiguration);

            // Same layout as the embedded variant, but using the codes IM10, IC11 to IC14, IM11 to
            // IM14 and IG11 to IG14 in place of IM00 and IC01 to IG04.
            var value = ramConfiguration.GetParameter("IM10").GetAttribute("Value");
            ethernet.IPMode = (short)value.AsObject();
            ethernet.IPModeLabel = value.AsDisplayedValue();

            string ip1 = ramConfiguration.GetParameter("IC11").GetAttribute("Value").AsString();
            string ip2 = ramConfiguration.GetParameter("IC12").GetAttribute("Value").AsString();
            string ip3 = ramConfiguration.GetParameter("IC13").GetAttribute("Value").AsString();
            string ip4 = ramConfiguration.GetParameter("IC14").GetAttribute("Value").AsString();
            ethernet.IPAddess = string.Format("{0}.{1}.{2}.{3}", ip1, ip2, ip3, ip4);

            string subNetMask1 = ramConfiguration.GetParameter("IM11").GetAttribute("Value").AsString();
            string subNetMask2 = ramConfiguration.GetParameter("IM12").GetAttribute("Value").AsString();
            string subNetMask3 = ramConfiguration.GetParameter("IM13").GetAttribute("Value").AsString();
            string subNetMask4 = ramConfiguration.GetParameter("IM14").GetAttribute("Value").AsString();
            ethernet.SubnetMask = string.Format("{0}.{1}.{2}.{3}", subNetMask1, subNetMask2, subNetMask3, subNetMask4);

            string gateway1 = ramConfiguration.GetParameter("IG11").GetAttribute("Value").AsString();
            string gateway2 = ramConfiguration.GetParameter("IG12").GetAttribute("Value").AsString();
            string gateway3 = ramConfiguration.GetParameter("IG13").GetAttribute("Value").AsString();
            string gateway4 = ramConfiguration.GetParameter("IG14").GetAttribute("Value").AsString();
            ethernet.Gateway = string.Format("{0}.{1}.{2}.{3}", gateway1, gateway2, gateway3, gateway4);

            return ethernet;
        }

        /// <summary>
        /// Method to get the embedded ethernet information from the drive.
        /// </summary>
        /// <param name="deviceBrick">Device brick.</param>
        /// <param name="ramConfiguration">RAM configuration.</param>
        /// <returns>Embedded ethernet information.</returns>
        public static CommonDtmShared.Ethernet.EthernetInfo GetEmbeddedEthernetInfoFromDevice(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration)
        {
            var ethernet = new CommonDtmShared.Ethernet.EthernetInfo();

            // The name is read from the device separately and is empty if that read cannot be
            // made.
            ethernet.DeviceName = GetDeviceNameFromDevice(deviceBrick);

            // When the device cannot be reached, the returned info carries only the name, and
            // every other field keeps the value EthernetInfo starts with.
            if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
            {
                // Embedded ethernet IP address mode object
                var addressesToRead = new object[] { (ushort)769 };
                var result = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadObjects", addressesToRead);

                // The reply must have two elements, a bool followed by a ReadObjectResult array;
                // only the type of the bool is checked, not its value.
                if (result != null && result.Length == 2 && result[0] is bool &&
                    result[1] is DriveTransportServices.DriveTransportTypes.ReadObjectResult[])
                {
                    var propertyValue = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])result[1];
                    if (propertyValue != null && propertyValue.Length == 1 && propertyValue[0].value != null)
                    {
                        // Payload layout: byte 0 is the IP mode, bytes 1 to 4 the address, 5 to 8
                        // the subnet mask and 9 to 12 the gateway. The payload must hold at least
                        // 13 bytes, or GetIp throws IndexOutOfRangeException.
                        ethernet.IPMode = propertyValue[0].value[0];
                        // The label is derived from the IM00 data type, so the device byte is
                        // shown with the same wording as the project value.
                        ethernet.IPModeLabel = GetIPMode(propertyValue[0].value[0], ramConfiguration.GetParameter("IM00").GetAttribute("Value"));
                        ethernet.IPAddess = GetIp(propertyValue[0].value, 1);
                        ethernet.SubnetMask = GetIp(propertyValue[0].value, 5);
                        ethernet.Gateway = GetIp(propertyValue[0].value, 9);
                    }
                }
            }

            return ethernet;
        }

        /// <summary>
        /// Method to get the option ethernet information from the drive.
        /// </summary>
        /// <param name="deviceBrick">Device brick.</param>
        /// <param name="ramConfiguration">RAM configuration.</param>
        /// <returns>Option ethernet information.</returns>
        public static CommonDtmShared.Ethernet.EthernetInfo GetOptionEthernetInfoFromDevice(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration)
        {
            var ethernet = new CommonDtmShared.Ethernet.EthernetInfo();

            ethernet.DeviceName = GetDeviceNameFromDevice(deviceBrick);

            if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
            {
                // Option ethernet IP address mode object
                var addressesToRead = new object[] { (ushort)770 };
                var result = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadObjects", addressesToRead);

                if (result != null && result.Length == 2
                    && (result[0] is bool)
                    && (result[1] is DriveTransportServices.DriveTransportTypes.ReadObjectResult[]))
                {
                    var propertyValue = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])result[1];

                    if (propertyValue != null && propertyValue.Length == 1 && propertyValue[0].value != null)
                    {
                        ethernet.IPMode = propertyValue[0].value[0]; // byte
                        // The label uses the IM10 data type, the option card's counterpart of
                        // IM00.
                        ethernet.IPModeLabel = GetIPMode(propertyValue[0].value[0], ramConfiguration.GetParameter("IM10").GetAttribute("Value"));
                        ethernet.IPAddess = GetIp(propertyValue[0].value, 1);
                        ethernet.SubnetMask = GetIp(propertyValue[0].value, 5);
                        ethernet.Gateway = GetIp(propertyValue[0].value, 9);
                    }
                }
            }

            return ethernet;
        }

        /// <summary>
        /// Gets the IP based on the byte array and the starting index which gives the position of the IP inthe array.
        /// </summary>
        /// <param name="data">Byte array.</param>
        /// <param name="ipAddressIndex">Starting index for the IP.</param>
        /// <returns>IP String.</returns>
        private static string GetIp(byte[] data, int ipAddressIndex)
        {
            ushort ip1 = data[ipAddressIndex];
            ushort ip2 = data[ipAddressIndex + 1];
            ushort ip3 = data[ipAddressIndex + 2];
            ushort ip4 = data[ipAddressIndex + 3];

            return ip1 + "." + ip2 + "." + ip3 + "." + ip4;
        }

        /// <summary>
        /// Gets the user friendly value for IP mode based on the read byte value and the relatedAttribute.
        /// </summary>
        /// <param name="data">Byte value.</param>
        /// <param name="relatedAttribute">Matching attribute containing the information about values.</param>
        /// <returns>User friendly value.</returns>
        private static string GetIPMode(byte data, ParametersManager.Valorizations.Attributes.IAttribute relatedAttribute)
        {
            // The IPMODE_FIXED resource text is the fallback when there is no attribute or its
            // DataType is not a DataType instance.
            string ipMode = BelroRa.Properties.Resources.IPMODE_FIXED;
            if (relatedAttribute != null)
            {
                var dataType = relatedAttribute.DataType as ParametersManager.Descriptors.DataTypes.DataType;
                if (dataType != null)
                {
                    // A temporary attribute of the same data type is seeded with the related
                    // attribute's current string, given the type's range, then set to the byte, so
                    // AsDisplayedValue yields that type's label for the byte while the real
                    // attribute stays unchanged.
                    var tempAttribute = dataType.InstantiateAttribute("temp", false, relatedAttribute.AsString());
                    tempAttribute.UpdateRange(dataType.GetRange());
                    tempAttribute.ChangeFrom(null, data, true);
                    ipMode = tempAttribute.AsDisplayedValue();
                }
            }

            return ipMode;
        }

        /// <summary>
        /// Gets the device name from the project, from the RAM.
        /// </summary>
        /// <param name="ramConfiguration">Configuration from the RAM.</param>
        /// <returns>Device name.</returns>
        private static string GetDeviceNameFromProject(ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration)
        {
            List<byte> name = new List<byte>();

            // Parts PAN0 to PAN7 are appended in order to form one byte sequence.
            for (int i = 0; i < 8; i++)
            {
                string namePart = "PAN" + i;

                byte[] namePartValue = ramConfiguration.GetParameter(namePart).GetAttribute("Value").AsBytes();

                // Each part's bytes are reversed before being appended, so a part returned as [a,
                // b] contributes [b, a]; the array returned by AsBytes is reversed in place.
                System.Array.Reverse(namePartValue);
                name.AddRange(namePartValue);
            }

            // The bytes are decoded as ASCII and NUL characters are trimmed from both ends, so
            // padding in unused parts disappears.
            return System.Text.Encoding.ASCII.GetString(name.ToArray()).Trim('\0');
        }

        /// <summary>
        /// Gets the device name from the drive.
        /// </summary>
        /// <param name="deviceBrick">Device brick.</param>
        /// <returns>Device name.</returns>
        private static string GetDeviceNameFromDevice(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick)
        {
            string name = string.Empty;

            // Device name object
            var addressesToRead = new object[] { (ushort)6 };
            // An empty name is returned when the device cannot be reached.
            if (deviceBrick.ProtocolsManager == null || deviceBrick.ProtocolsManager.IsInTimeout())
            {
                return name;
            }

            var result = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadObjects", addressesToRead);

            if (result != null && result.Length == 2
                && (result[0] is bool)
                && (result[1] is DriveTransportServices.DriveTransportTypes.ReadObjectResult[]))
            {
                var propertyValue = (DriveTransportServices.DriveTransportTypes.ReadObjectResult[])result[1];

                // The whole payload is decoded as ASCII with no NUL trimming, unlike
                // GetDeviceNameFromProject, so any padding stays in the returned name.
                if (propertyValue != null && propertyValue.Length == 1)
                {
                    name = System.Text.Encoding.ASCII.GetString(propertyValue[0].value);
                }
            }

            return name;
        }
    }
}

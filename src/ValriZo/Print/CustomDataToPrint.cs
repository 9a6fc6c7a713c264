/*
 * Builds the XML parameter table that a print service returns for one data source,
 * "ModbusTCPCustom", using values read from a device parameter manager. The constructor looks up
 * the device and system parameter managers and caches the device model and its "RAM"
 * configuration. DoExecute checks the arguments and stores the call's settings in fields. It then
 * returns either a minimal empty table or the result of GetModbusTCPCustom. That method opens a
 * ParameterTable element and writes the FDT variable mappings and the two column headers. It then
 * writes one nested table per section: Ethernet settings, protocol and I/O profile, FDR, RSTP,
 * DNS, SNTP, SNMP and security, each read from a named configuration. All sections share one
 * XmlTextWriter and pair each WriteGroupTable with a WriteGroupTableEnd, so these open and close
 * calls must stay balanced and in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;

using ArchitectureLayer.Services;
using ArchitectureLayer;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using System.Drawing;

namespace ValriZo.Print
{
    /// <summary>
    /// Synchronous service registered under the id "CustomDataToPrint". One instance keeps the
    /// per-call settings and the cached I/O lookup in fields, so each DoExecute call overwrites the
    /// values left by the previous call.
    /// </summary>
    class CustomDataToPrint : SynchronousService
    {

        /// <summary>
        /// serviceId
        /// </summary>
        private const string serviceId = "CustomDataToPrint";

        /// <summary>
        /// system Pm element id
        /// </summary>
        private const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        /// <summary>
        /// Device  parameter manager path
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// DeviceParameter model
        /// </summary>
        private const string DeviceParametersModel = "DeviceParameters";

        /// <summary>
        /// _XMLELEMENT_PARAMTABLE
        /// </summary>
        private const string _XMLELEMENT_PARAMTABLE = "ParameterTable";

        /// <summary>
        /// _XMLELEMENT_FDTDOCVAR
        /// </summary>
        private const string _XMLELEMENT_FDTDOCVAR = "FdtDocumentVariables";

        /// <summary>
        /// _XMLELEMENT_FDTMAPPING
        /// </summary>
        private const string _XMLELEMENT_FDTMAPPING = "FdtMapping";

        /// <summary>
        /// _XMLELEMENT_TABLEHEADER
        /// </summary>
        private const string _XMLELEMENT_TABLEHEADER = "TableHeader";

        /// <summary>
        /// _XMLELEMENT_COLUMNHEADER
        /// </summary>
        private const string _XMLELEMENT_COLUMNHEADER = "ColumnHeader";

        /// <summary>
        /// _XMLELEMENT_NESTEDTABLE
        /// </summary>
        private const string _XMLELEMENT_NESTEDTABLE = "NestedTable";

        /// <summary>
        /// _XMLELEMENT_PARAMETER
        /// </summary>
        private const string _XMLELEMENT_PARAMETER = "Parameter";

        /// <summary>
        /// _XMLELEMENT_ATTRIBUTE
        /// </summary>
        private const string _XMLELEMENT_ATTRIBUTE = "Attribute";

        /// <summary>
        /// _XMLELEMENTATTRIB_ID
        /// </summary>
        private const string _XMLELEMENTATTRIB_ID = "id";

        /// <summary>
        /// _XMLELEMENTATTRIB_LABEL
        /// </summary>
        private const string _XMLELEMENTATTRIB_LABEL = "label";

        /// <summary>
        /// _XMLELEMENTATTRIB_FDTID
        /// </summary>
        private const string _XMLELEMENTATTRIB_FDTID = "fdtId";
        
        /// <summary>
        /// _XMLELEMENTATTRIB_COLID
        /// </summary>
        private const string _XMLELEMENTATTRIB_COLID = "colId";

        /// <summary>
        /// _XMLELEMENTATTRIB_VALUE
        /// </summary>
        private const string _XMLELEMENTATTRIB_VALUE = "value";

        /// <summary>
        /// _XMLELEMENTATTRIB_ALIGN
        /// </summary>
        private const string _XMLELEMENTATTRIB_ALIGN = "align";

        /// <summary>
        /// _XMLELEMENTATTRIB_PREFIX
        /// </summary>
        private const string _XMLELEMENTATTRIB_PREFIX = "prefix";

        /// <summary>
        /// _XMLELEMENTATTRIB_COLSPAN
        /// </summary>
        private const string _XMLELEMENTATTRIB_COLSPAN = "colspan";

        /// <summary>
        /// _XMLELEMENTATTRIB_BGCOLOR
        /// </summary>
        private const string _XMLELEMENTATTRIB_BGCOLOR = "bgcolor";

        /// <summary>
        /// _XMLELEMENTATTRIB_FDTDESC
        /// </summary>
        private const string _XMLELEMENTATTRIB_FDTDESC = "descriptor";

        /// <summary>
        /// _XMLELEMENTATTRIB_FDTDISP 
        /// </summary>
        private const string _XMLELEMENTATTRIB_FDTDISP = "display";

        /// <summary>
        /// Names the FDT document variables. GetFdtDocumentVariableMapping turns a member into the
        /// column id it is bound to, and GetModbusTCPCustom writes only Descriptor and Display.
        /// </summary>
        protected enum eFdtDocVariable
        {
            FdtDocVar_Name,
            FdtDocVar_Descriptor,
            FdtDocVar_Display,
            /// <summary>
            /// Unit has no case in GetFdtDocumentVariableMapping, so it maps to null and would be
            /// skipped if it were added to the mapping dictionary.
            /// </summary>
            FdtDocVar_Unit,
            FdtDocVar_LowerRange,
            FdtDocVar_UpperRange,
            FdtDocVar_StatusFlag
        }

        /// <summary>
        /// Copied from the first argument of DoExecute on each call.
        /// </summary>
        private bool online;
        /// <summary>
        /// Used as both the id and the label of the root ParameterTable element.
        /// </summary>
        private string title;
        private string representationId;
        /// <summary>
        /// Selects which table DoExecute builds; only "ModbusTCPCustom" produces content.
        /// </summary>
        private string dataSourceId;

        /// <summary>
        /// Device parameter manager. It stays null when the constructor's element lookup finds
        /// nothing, and deviceModel and ramConfiguration then stay null as well.
        /// </summary>
        private ParametersManagerBrick devicePm;
        /// <summary>
        /// Cached "DeviceParameters" model. GetModbusTCPCustom writes the section tables only when
        /// this is non-null.
        /// </summary>
        private ParametersManager.Valorizations.Model.IModel deviceModel;
        /// <summary>
        /// The model's "RAM" configuration. It supplies the I/O mapping slots P001 to P032 and P051
        /// to P082, the device name words and several single settings.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration;
        /// <summary>
        /// Name attribute of the first option board, from the system parameter manager's topology.
        /// It is null if that manager is missing or the element is not an attribute.
        /// </summary>
        ParametersManager.Valorizations.Attributes.IAttribute _optionBoard1NameAttr;
        ParametersManager.Valorizations.Attributes.IAttribute _optionBoard2NameAttr;

        /// <summary>
        /// Each configuration property below looks up the model and the named configuration again
        /// on every access instead of caching it. Each also uses devicePm without a check, so it is
        /// only reached after deviceModel was found non-null.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration GenericInfomationConfiguration
        {
            get
            {
                const string configurationGenericInformation = "GenericInformationAdvanced";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(configurationGenericInformation);
            }
        }

        /// <summary>
        /// Supplies the drive protocol selection, the Modbus I/O profile and the EtherNet/IP
        /// connection, RPI and IoScanParameter attributes.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration IoScanningConfiguration
        {
            get
            {
                const string configurationIoScanning = "IOScanningConfiguration";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(configurationIoScanning);
            }
        }

        /// <summary>
        /// Read only by WriteDNSInformation.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration DnsConfiguration
        {
            get
            {
                const string ConfigDns = "AdvanceDNS";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(ConfigDns);
            }
        }

        /// <summary>
        /// Read only by WriteFDRInformation.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration FdrConfiguration
        {
            get
            {
                const string ConfigFdr = "AdvanceFDRConfiguration";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(ConfigFdr);
            }
        }

        /// <summary>
        /// Read only by WriteRstpInformation.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration RstpConfiguration
        {
            get
            {
                const string ConfigRSTP = "RSTP";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(ConfigRSTP);
            }
        }

        /// <summary>
        /// Read only by WriteSNMPInformation.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration SnmpConfiguration
        {
            get
            {
                const string ConfigSnmp = "SNMPAdvanced";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(ConfigSnmp);
            }
        }

        /// <summary>
        /// Read only by WriteSNTPInformation.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration SntpConfiguration
        {
            get
            {
                const string ConfigSntp = "SNTPAdvanced";
                return devicePm.GetModel(DeviceParametersModel).GetConfiguration(ConfigSntp);
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public CustomDataToPrint(IDeviceBrick serviceOwner) : base(serviceId, serviceOwner)
        {
            // Both parameter managers are found by prefixing the kernel's domain id to a fixed
            // element path. Either lookup may return null, and the two checks below allow for
            // that.
            ParametersManagerBrick systemPm = serviceOwner.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(serviceOwner.Kernel.DomainId + SystemModuleElementId);

            devicePm = serviceOwner.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(serviceOwner.Kernel.DomainId + DeviceModuleElementId);
            
            if (devicePm != null)
            {
                deviceModel = devicePm.GetModel(DeviceParametersModel);
                // Cached once here; every later read of a RAM-backed value goes through this
                // reference.
                ramConfiguration = deviceModel.GetConfiguration("RAM");
            }

            if (systemPm != null)
            {
                // The path segments walk the topology model down to the first option board's name
                // attribute. The 'as' cast leaves the field null if the element found is not an
                // attribute.
                _optionBoard1NameAttr = systemPm.GetElement("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name") as ParametersManager.Valorizations.Attributes.IAttribute;
                _optionBoard2NameAttr = systemPm.GetElement("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name") as ParametersManager.Valorizations.Attributes.IAttribute;
            }
        }

        /// <summary>
        /// Executes service behavior
        /// </summary>
        /// <param name="arguments">online flag, title, data source id, representation id and one more argument</param>
        /// <returns>the data table as XML string</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // The empty table is the default result. It is returned when the arguments are null,
            // their count is not exactly five, or the data source id is not recognized.
            string result = GetXmlEmptyDataTable();
            // Exactly five arguments are required. The casts below throw if the first four are not
            // a bool followed by three strings; the fifth argument is not read.
            if ((arguments != null) && (arguments.Length == 5))
            {
                online = (bool)arguments[0];
                title = (string)arguments[1];
                dataSourceId = (string)arguments[2];
                representationId = (string)arguments[3];

                // Only "ModbusTCPCustom" builds a populated table. Any other id, including null,
                // keeps the empty table set above.
                switch (dataSourceId)
                {
                    case "ModbusTCPCustom":
                        result = GetModbusTCPCustom();
                        break;
                }
            }

            // The XML string is returned as the only element of the result array.
            return new object[] { result };
        }

        /// <summary>
        /// Gets the custom data table as XML string
        /// </summary>
        /// <returns></returns>
        private string GetModbusTCPCustom()
        {
            // The using blocks dispose the writers before ToString runs, which flushes everything
            // written into this builder.
            StringBuilder dataTable = new StringBuilder();

            using (StringWriter stringWriter = new StringWriter(dataTable))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
            {
                // FDT document variables type is string but it's used like an enumerator.
                Dictionary<eFdtDocVariable, string> fdtDocVariables = new Dictionary<eFdtDocVariable, string>()
                {
                    { eFdtDocVariable.FdtDocVar_Descriptor, _XMLELEMENTATTRIB_FDTDESC },
                    { eFdtDocVariable.FdtDocVar_Display,    _XMLELEMENTATTRIB_FDTDISP }
                };

                #region /////// ModbusTCPCustom 

                // Root element. Both its id and its label are the title passed to DoExecute, and
                // it is closed by the final WriteEndElement after all section calls.
                xmlWriter.WriteStartElement(_XMLELEMENT_PARAMTABLE);
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, title);
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, title);

                #region ////////// FdtDocumentVariables  ///////////
                xmlWriter.WriteStartElement(_XMLELEMENT_FDTDOCVAR);
                // Each key produces one FdtMapping element. Its fdtId is "descriptor" or
                // "display", and its id is the column it binds to, "LongLabel" or "CurrentValue".
                // These are the same ids used by the column headers below and by the colId
                // attributes in WriteParameter.
                foreach (eFdtDocVariable item in fdtDocVariables.Keys)
                {
                    string xmlVariable = GetFdtDocumentVariableMapping(item);
                    // A variable with no mapping, for which GetFdtDocumentVariableMapping returns
                    // null, is skipped rather than written with an empty id.
                    if (!string.IsNullOrEmpty(xmlVariable))
                    {
                        xmlWriter.WriteStartElement(_XMLELEMENT_FDTMAPPING);
                        xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_FDTID, fdtDocVariables[item]);
                        xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, xmlVariable);
                        xmlWriter.WriteEndElement();
                    }
                }
                // Closes FdtDocumentVariables, which stays empty if no variable has a mapping.
                xmlWriter.WriteEndElement();
                #endregion
                #region ////////// TableHeader  ///////////
                // Declares the two columns. Their ids must match the colId values WriteParameter
                // writes, so that each row's cells land under the right header.
                xmlWriter.WriteStartElement(_XMLELEMENT_TABLEHEADER);
                xmlWriter.WriteStartElement(_XMLELEMENT_COLUMNHEADER);
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, "LongLabel");
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, Properties.Resources.LongLabel);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(_XMLELEMENT_COLUMNHEADER);
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, "CurrentValue");
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, Properties.Resources.CurrentValue);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                #endregion

                // When the device model was not found, the table keeps only its header parts and
                // no sections.
                if (deviceModel != null)
                {
                    #region GenericEthernetSettings print

                    // The Ethernet group is used without a null check, so it must exist in the
                    // model for the lines below to run.
                    var group = deviceModel.GetGroup("EthernetParameterAdvancedGroup");

                    // Two tables are opened here: the top-level group and the IP Address subgroup.
                    // They are closed by the two WriteGroupTableEnd calls below.
                    WriteGroupTable(xmlWriter, Properties.Resources.GenericEthernetSettings, 0);

                    WriteGroupTable(xmlWriter, Properties.Resources.IPAddress, 1);

                    // Device Name
                    string deviceName = ReadDeviceName();

                    // The name comes from eight 16-bit RAM parameters, PAN0 to PAN7, decoded by
                    // ReadDeviceName.
                    WriteParameter(xmlWriter, "devicename", Properties.Resources.Devicename, deviceName);

                    // IP assignment mode
                    string ipaddress = group.GetParameter("IM00").GetAttribute("Value").AsDisplayedValue();
                    // AsDisplayedValue gives the text form of the assignment mode rather than its
                    // stored value.
                    WriteParameter(xmlWriter, "IPassignmentmode", Properties.Resources.IPassignemntmode, ipaddress);
                    
                    // IP Address
                    string value1 = group.GetParameter("IC01").GetAttribute("Value").AsString();
                    string value2 = group.GetParameter("IC02").GetAttribute("Value").AsString();
                    string value3 = group.GetParameter("IC03").GetAttribute("Value").AsString();
                    string value4 = group.GetParameter("IC04").GetAttribute("Value").AsString();

                    WriteParameter(xmlWriter, "ipaddress", Properties.Resources.IPAddress, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

                    // Subnet Mask
                     value1 = group.GetParameter("IM01").GetAttribute("Value").AsString();
                     value2 = group.GetParameter("IM02").GetAttribute("Value").AsString();
                     value3 = group.GetParameter("IM03").GetAttribute("Value").AsString();
                     value4 = group.GetParameter("IM04").GetAttribute("Value").AsString();

                    WriteParameter(xmlWriter, "subnetmask", Properties.Resources.Subnetmask, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));
                    
                    // Gateway Address
                     value1 = group.GetParameter("IG01").GetAttribute("Value").AsString();
                     value2 = group.GetParameter("IG02").GetAttribute("Value").AsString();
                     value3 = group.GetParameter("IG03").GetAttribute("Value").AsString();
                     value4 = group.GetParameter("IG04").GetAttribute("Value").AsString();

                    WriteParameter(xmlWriter, "gatewayaddress", Properties.Resources.Gatewayaddress, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

                    // Both rate setting rows use the id "ratesettings" and differ only in their
                    // label and source parameter.
                    string ratesettings1 = group.GetParameter("RDS1").GetAttribute("Value").AsDisplayedValue();
                    WriteParameter(xmlWriter, "ratesettings", Properties.Resources.Ratesetting1, ratesettings1);

                    string ratesettings2 = group.GetParameter("RDS2").GetAttribute("Value").AsDisplayedValue();
                    WriteParameter(xmlWriter, "ratesettings", Properties.Resources.Ratesetting2, ratesettings2);

                    string stormProtection = group.GetParameter("StormProtection").GetAttribute("Value").AsDisplayedValue();
                    WriteParameter(xmlWriter, "StormProtection", Properties.Resources.Print_Storm_Protection, stormProtection);

                    // Swap word order is read from the RAM configuration, not the Ethernet group,
                    // though it is printed in this subtable.
                    string swapWordOrder = ramConfiguration.GetParameter("TWOE").GetAttribute("Value").AsDisplayedValue();
                    WriteParameter(xmlWriter, "Swapwordorder", Properties.Resources.Swapwordorder, swapWordOrder);

                    WriteGroupTableEnd(xmlWriter);

                    #endregion
                    
                    WriteGroupTableEnd(xmlWriter);
                    
                    // Each of the following sections opens its own level-0 table and closes it
                    // before returning. They therefore appear as siblings under the root, in this
                    // order.
                    WriteProtocolAndProfileInformation(xmlWriter);

                    WriteFDRInformation(xmlWriter);

                    WriteRstpInformation(xmlWriter);

                    WriteDNSInformation(xmlWriter);

                    WriteSNTPInformation(xmlWriter);

                    WriteSNMPInformation(xmlWriter);

                    WriteSecurityInformation(xmlWriter);
                    
                }

                // </Parameter Table>
                xmlWriter.WriteEndElement();

                #endregion ////// ModbusTCPCustom  //////
            }

            // Holds the whole table as one XML fragment with no XML declaration, since only
            // elements are written.
            return dataTable.ToString();

        }
        /// <summary>
        /// Write Protocol and Profile Information
        /// </summary>
        /// <param name="xmlWriter">xml writer to which data needs to be written</param>
        void WriteProtocolAndProfileInformation(XmlTextWriter xmlWriter)
        {
            // Level-0 protocols table, closed at the end of this method after the profile
            // subtables.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Protocols_and_Drive_Profiles , 0);

            // Raw stored value, compared below against the literal "EthernetIP".
            string protocolSelected = IoScanningConfiguration.GetParameter("DriveProtocol").GetAttribute("Value").AsString();
            
            bool isProfileForModbusTcp = true;
            string protocolValue = Properties.Resources.Print_Profile_Modbus_TCP;

            // Equals on the literal is case-sensitive and returns false for a null reading. Any
            // value other than exactly "EthernetIP" therefore prints the Modbus TCP label and the
            // Modbus profile.
            if("EthernetIP".Equals(protocolSelected))
            {
                isProfileForModbusTcp = false;
                protocolValue = Properties.Resources.Print_Profile_EtherNet_IP;
            }
            
            WriteParameter(xmlWriter, "DriveProtocol",Properties.Resources.Print_Ethernet_Protocol , protocolValue);

            if (isProfileForModbusTcp)
            {
                WriteIoProfileModbus(xmlWriter);
            }
            else
            {
                WriteIoProfileEtherNetIp(xmlWriter);
            }

            WriteGroupTableEnd(xmlWriter);
        }

        /// <summary>
        /// write IO profile EtherNet/IP
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteIoProfileEtherNetIp(XmlTextWriter xmlWriter)
        {
            // Opened here and closed by the last of the two WriteGroupTableEnd calls at the end.
            // Every nested table in this method uses level 1, so all of them show the same indent
            // prefix whatever their real depth.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Profile_EtherNet_IP, 1);

            // CIO2 holds the selected connected I/O profile, printed in its display form.
            string ethernetIOProfileSelected = ramConfiguration.GetParameter("CIO2").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "IOProfile", Properties.Resources.Print_IO_Connected_Profile, ethernetIOProfileSelected);

            // CLL
            string cll = ramConfiguration.GetParameter("CLL").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "CLL", Properties.Resources.Print_Fallback_Mode, cll);

            // connection Type
            string connectionType = IoScanningConfiguration.GetParameter("ConnectionType").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "ConnectionType", Properties.Resources.Print_Connection_Type, connectionType);

            // Input subtable covering RPI, size, priority, type, mode and trigger. Size, type,
            // mode and trigger are attributes of the single IoScanParameter parameter, not
            // separate parameters.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Input_T_O, 1);

            string inputRpi = IoScanningConfiguration.GetParameter("Input_RPI").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Input_RPI", Properties.Resources.Print_RPI, inputRpi);

            string inputSize = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("InputSize").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputSize", Properties.Resources.Print_Input_Size, inputSize);

            string inputPriority = IoScanningConfiguration.GetParameter("InputPriority").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputPriority", Properties.Resources.Print_Input_Priority, inputPriority);

            string inputType = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("InputType").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputType", Properties.Resources.Print_Input_Type, inputType);

            string inputMode = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("InputMode").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputMode", Properties.Resources.Print_Input_Mode, inputMode);

            string inputTrigger = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("InputTrigger").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputTrigger", Properties.Resources.Print_Input_Trigger, inputTrigger);

            WriteGroupTableEnd(xmlWriter);


            // The output subtable mirrors the input one, using Output_RPI, OutputPriority and the
            // output attributes of IoScanParameter.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Output_O_T, 1);
            
            string outputRpi = IoScanningConfiguration.GetParameter("Output_RPI").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Output_RPI", Properties.Resources.Print_RPI, outputRpi);

            string outputSize = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("OutputSize").AsDisplayedValue();
            WriteParameter(xmlWriter, "OutputSize", Properties.Resources.Print_Output_Size, outputSize);

            string outputPriority = IoScanningConfiguration.GetParameter("OutputPriority").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "OutputPriority", Properties.Resources.Print_Output_Priority, outputPriority);

            string outputType = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("OutputType").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputType", Properties.Resources.Print_Output_Type, outputType);

            string outputMode = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("OutputMode").AsDisplayedValue();
            WriteParameter(xmlWriter, "InputMode", Properties.Resources.Print_Output_Mode, outputMode);

            string outputTrigger = IoScanningConfiguration.GetParameter("IoScanParameter").GetAttribute("OutputTrigger").AsDisplayedValue();
            WriteParameter(xmlWriter, "OutputTrigger", Properties.Resources.Print_Output_Trigger, outputTrigger);

            WriteGroupTableEnd(xmlWriter);

            // Drive I/O profile table that holds the input and output mapping subtables. It is
            // closed by the first of the two final WriteGroupTableEnd calls.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Drive_I_O_Profile, 1);

            // The lookup is built on first use and kept in the field for later calls on this
            // instance. The loops below call ContainsKey on it, so it must be non-null, which
            // needs devicePm and the IOScanParametersGroup group to exist.
            if (ioParameterList == null)
            {
                ioParameterList = GetIoPrameterList();
            }

            #region WriteInputMapping ethernetIP

            WriteGroupTable(xmlWriter, Properties.Resources.Print_Inputs_Drive_to_Controller, 1);
            int channelCount = 1;
            // Input slots are the 32 RAM parameters P051 to P082. The "000" format turns index 51
            // into "P051", printed as channel 1; index 82 is printed as channel 32.
            for (int index = 51; index <= 82; index++)
            {
                string paramMapping = string.Empty;
                string logicalAddress = "P" + index.ToString("000");

                // The slot's value is the Modbus address mapped into it. It is kept as a string
                // because it is the key of ioParameterList.
                string addressValue = ramConfiguration.GetParameter(logicalAddress).GetAttribute("Value").AsString();
                ushort mappedAddress = 0;
                // mappedAddress is 0 when parsing fails and also when the slot holds "0"; in both
                // cases no fallback search is done.
                bool isNumeric = ushort.TryParse(addressValue, out mappedAddress);

                // A hit in the lookup is formatted as "Code : Description : address", so a
                // parameter with id X, label Y and mbAddress "100" gives "X : Y : 100".
                if (ioParameterList.ContainsKey(addressValue))
                {
                    paramMapping = string.Format("{0} : {1} : {2}", ioParameterList[addressValue].Code, ioParameterList[addressValue].Description, ioParameterList[addressValue].LogicalAddress);
                }
                else
                {
                    // Only an address that is numeric, nonzero and missing from the lookup
                    // triggers the full scan of RAM parameters in GetParamFromMbaddress.
                    if (isNumeric && (mappedAddress != 0))
                    {
                        paramMapping = GetParamFromMbaddress(addressValue);
                    }
                }

                

                // Slots that resolve to nothing are left out, but channelCount still advances, so
                // channel numbers stay tied to slot position. For example, if P052 resolves to
                // nothing, P053 is still printed as channel 3.
                if (!string.IsNullOrEmpty(paramMapping))
                {
                    // The row id is the bare index, such as "51". The label is the Print_Channel
                    // resource formatted with the channel number.
                    WriteParameter(xmlWriter, index.ToString(), string.Format(Properties.Resources.Print_Channel, channelCount), paramMapping);
                }
               
                channelCount++;
            }
            WriteGroupTableEnd(xmlWriter);

            #endregion WriteInputMapping

            #region WriteOutputMapping

            WriteGroupTable(xmlWriter, Properties.Resources.Print_Outputs_Controller_to_Drive, 1);
            channelCount = 1;
            // Output slots are P001 to P032, printed as channels 1 to 32, and each is resolved
            // exactly like an input slot.
            for (int index = 1; index <= 32; index++)
            {
                string paramMapping = string.Empty;
                string logicalAddress = "P" + index.ToString("000");

                string addressValue = ramConfiguration.GetParameter(logicalAddress).GetAttribute("Value").AsString();
                ushort mappedAddress = 0;
                bool isNumeric = ushort.TryParse(addressValue, out mappedAddress);

                if (ioParameterList.ContainsKey(addressValue))
                {
                    paramMapping = string.Format("{0} : {1} : {2}", ioParameterList[addressValue].Code, ioParameterList[addressValue].Description, ioParameterList[addressValue].LogicalAddress);
                }
                else
                {
                    if (isNumeric && (mappedAddress != 0))
                    {
                        paramMapping = GetParamFromMbaddress(addressValue);
                    }
                }

                if (!string.IsNullOrEmpty(paramMapping))
                {
                    WriteParameter(xmlWriter, index.ToString(), string.Format(Properties.Resources.Print_Channel, channelCount), paramMapping);
                }
                channelCount++;
            }
            WriteGroupTableEnd(xmlWriter);

            #endregion WriteOutputMapping
            
            // Closes the Drive I/O profile table opened before the mapping subtables.
            WriteGroupTableEnd(xmlWriter);
            // Closes the EtherNet/IP profile table opened at the start of this method; the caller
            // then closes the protocols table.
            WriteGroupTableEnd(xmlWriter);
        }

        /// <summary>
        /// write IO profile modbus
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteIoProfileModbus(XmlTextWriter xmlWriter)
        {
            // Same structure as the EtherNet/IP variant: a level-1 profile table with general
            // settings, then a Drive I/O profile table holding the input and output mapping
            // subtables. Both are closed by the two final WriteGroupTableEnd calls.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Profile_Modbus_TCP, 1);
            // The Modbus profile selection comes from IoScanningConfiguration, while TTOB and CLL
            // come from the RAM configuration.
            string modbusIoProfileSelected = IoScanningConfiguration.GetParameter("ModbusTCPIOAdvanceProfile").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "IOProfile", Properties.Resources.Print_IO_Profile, modbusIoProfileSelected);

            string ttob = ramConfiguration.GetParameter("TTOB").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "TTOB", Properties.Resources.Print_Holdup_Time, ttob);

            string cll = ramConfiguration.GetParameter("CLL").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "CLL", Properties.Resources.Print_Fallback_Mode, cll);

            WriteGroupTable(xmlWriter, Properties.Resources.Print_Drive_I_O_Profile, 1);

            // Shares the cached lookup with the EtherNet/IP path, and whichever path runs first
            // builds it.
            if (ioParameterList == null)
            {
                ioParameterList = GetIoPrameterList();
            }

            #region WriteInputMapping modbus

            WriteGroupTable(xmlWriter, Properties.Resources.Print_Inputs_Drive_to_Controller, 1);
            int channelCount = 1;
            // Input slots P051 to P082 become channels 1 to 32. Each is resolved through the
            // lookup and then the mbAddress scan, as in WriteIoProfileEtherNetIp.
            for (int index = 51; index <= 82; index++)
            {
                string paramMapping = string.Empty;
                string logicalAddress = "P" + index.ToString("000");

                string addressValue = ramConfiguration.GetParameter(logicalAddress).GetAttribute("Value").AsString();
                ushort mappedAddress = 0;
                bool isNumeric = ushort.TryParse(addressValue, out mappedAddress);

                if (ioParameterList.ContainsKey(addressValue))
                {
                    paramMapping = string.Format("{0} : {1} : {2}", ioParameterList[addressValue].Code, ioParameterList[addressValue].Description, ioParameterList[addressValue].LogicalAddress);
                }
                else
                {
                    if (isNumeric && (mappedAddress != 0))
                    {
                        paramMapping = GetParamFromMbaddress(addressValue);
                    }
                }



                // Unresolved slots are skipped without renumbering the channels that follow.
                if (!string.IsNullOrEmpty(paramMapping))
                {
                    WriteParameter(xmlWriter, index.ToString(), string.Format(Properties.Resources.Print_Channel, channelCount), paramMapping);
                }

                channelCount++;
            }
            WriteGroupTableEnd(xmlWriter);

            #endregion WriteInputMapping
            #region WriteOutputMapping
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Outputs_Controller_to_Drive, 1);
             channelCount = 1;
            // Output slots P001 to P032 are printed as channels 1 to 32.
            for (int index = 1; index <= 32; index++)
            {
                string paramMapping = string.Empty;
                string logicalAddress = "P" + index.ToString("000");

                string addressValue = ramConfiguration.GetParameter(logicalAddress).GetAttribute("Value").AsString();
                ushort mappedAddress = 0;
                bool isNumeric = ushort.TryParse(addressValue, out mappedAddress);

                if (ioParameterList.ContainsKey(addressValue))
                {
                    paramMapping = string.Format("{0} : {1} : {2}", ioParameterList[addressValue].Code, ioParameterList[addressValue].Description, ioParameterList[addressValue].LogicalAddress);
                }
                else
                {
                    if (isNumeric && (mappedAddress != 0))
                    {
                        paramMapping = GetParamFromMbaddress(addressValue);
                    }
                }

                if (!string.IsNullOrEmpty(paramMapping))
                {
                    WriteParameter(xmlWriter, index.ToString(), string.Format(Properties.Resources.Print_Channel, channelCount), paramMapping);
                }
                channelCount++;
            }
            WriteGroupTableEnd(xmlWriter);

            #endregion WriteOutputMapping
            // Closes the Drive I/O profile table.
            WriteGroupTableEnd(xmlWriter);
            // Closes the Modbus TCP profile table; the caller closes the protocols table.
            WriteGroupTableEnd(xmlWriter);
            
        }

        /// <summary>
        /// Maps a parameter's mbAddress string to its code, label and address. It stays null until
        /// GetIoPrameterList first succeeds.
        /// </summary>
        Dictionary<string, DeviceParam> ioParameterList;

        /// <summary>
        /// Builds the lookup from every parameter in the IOScanParametersGroup group. It returns
        /// null when the device manager or the group is missing.
        /// </summary>
        private Dictionary<string, DeviceParam> GetIoPrameterList()
        {
            if (devicePm != null)
            {
                var group = devicePm.GetModel(DeviceParametersModel).GetGroup("IOScanParametersGroup");
                if (group != null)
                {
                    // Assigns the field directly, so a new dictionary replaces any earlier one
                    // even before the caller stores the return value.
                    ioParameterList = new Dictionary<string, DeviceParam>();
                    
                    // Null entries in the parameter list are skipped by the check below.
                    var paramlist = group.GetParameters();
                    
                    foreach (var item in paramlist)
                    {
                        if (item != null)
                        {
                            DeviceParam param = new DeviceParam();

                            // The Id becomes the code shown first in each mapping row.
                            param.Code = item.Id;

                            // A missing LongLabel attribute gives an empty description rather than
                            // a null in the formatted row.
                            var description = item.GetAttribute("LongLabel");
                            if (description != null)
                            {
                                param.Description = description.AsDisplayedValue(); ;
                            }
                            else
                            {
                                param.Description = string.Empty;
                            }
                            
                           
                            // Parameters without an mbAddress attribute are left out, since the
                            // address is the lookup key.
                            var logicalAddress = item.GetAttribute("mbAddress");
                            if (logicalAddress != null)
                            {
                                param.LogicalAddress = logicalAddress.AsString();

                                // Dictionary.Add throws ArgumentException if two parameters share
                                // the same mbAddress string.
                                ioParameterList.Add(param.LogicalAddress, param);
                            }
                        }
                    }

                    return ioParameterList;
                }
            }

            return null;
        }

        /// <summary>
        /// get device parameter from mbaddress
        /// </summary>
        /// <param name="mbAddress"></param>
        /// <returns></returns>
        private string GetParamFromMbaddress(string mbAddress)
        {
            // Returns an empty string when nothing matches, which the callers treat as no row.
            string paramFound = string.Empty;
            bool receivedValue = false;

            string idToCreate = string.Empty;
            string parameterNameToDisplay = string.Empty;

            #region  read mbAddress value
            ushort mbAddressreceived;
            // The string must parse as a ushort, but the comparison below uses the original
            // string. A value with leading zeros such as "0100" therefore only matches a persisted
            // value written the same way.
            if (ushort.TryParse(mbAddress, out mbAddressreceived))
            {
                // Scans the RAM configuration's parameters in order, and only attributes exposed
                // as IExtendedAttribute can match.
                var parameters = ramConfiguration.GetParameters();
                foreach (var parameter in parameters)
                {
                    var attribute = parameter.GetAttribute("mbAddress") as ParametersManager.Valorizations.Attributes.IExtendedAttribute;
                    // The first parameter whose persisted mbAddress equals the input string wins,
                    // and the break stops the scan there.
                    if (attribute != null && attribute.PersistedValueAsString() == mbAddress)
                    {
                        receivedValue = true;
                        idToCreate = parameter.Id;
                        
                        // Without a LongLabel the middle part of the row is left empty.
                        var prmLongLabel = parameter.GetAttribute("LongLabel") as ParametersManager.Valorizations.Attributes.IExtendedAttribute;
                        if (prmLongLabel != null)
                        {
                            parameterNameToDisplay = prmLongLabel.AsString();
                        }
                        break;
                    }
                }
            }
            #endregion  read mbAddress value

            if (receivedValue)
            {
                // The result has the same "Id : LongLabel : address" shape as rows built from
                // ioParameterList.
                paramFound = string.Format("{0} : {1} : {2}", idToCreate, parameterNameToDisplay, mbAddress);
            }

            return paramFound;
        }

        #region Other Protocol and Information
        /// <summary>
        /// WriteSnmpInformation
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteSNMPInformation(XmlTextWriter xmlWriter)
        {
            // Any exception raised while writing the SNMP section is caught and discarded. The
            // section stops where it failed, and GetModbusTCPCustom goes on to the security
            // section.
            try
            {
                // The section header here is a literal string rather than a resource, as are the
                // Agent, community and trap subtable labels below.
                WriteGroupTable(xmlWriter, "SNMP Configuration", 0);
                WriteGroupTable(xmlWriter, Properties.Resources.Print_Manager_IP_Address, 1);

                // GetAttributeValue returns the value as a string, and the four manager octets are
                // joined with dots like the other addresses.
                string value1 = SnmpConfiguration.GetParameter("Manager1IPAddress1").GetAttributeValue("Value");
                string value2 = SnmpConfiguration.GetParameter("Manager1IPAddress2").GetAttributeValue("Value");
                string value3 = SnmpConfiguration.GetParameter("Manager1IPAddress3").GetAttributeValue("Value");
                string value4 = SnmpConfiguration.GetParameter("Manager1IPAddress4").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "Manager1", Properties.Resources.Print_Manager_1, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

                value1 = SnmpConfiguration.GetParameter("Manager2IPAddress1").GetAttributeValue("Value");
                value2 = SnmpConfiguration.GetParameter("Manager2IPAddress2").GetAttributeValue("Value");
                value3 = SnmpConfiguration.GetParameter("Manager2IPAddress3").GetAttributeValue("Value");
                value4 = SnmpConfiguration.GetParameter("Manager2IPAddress4").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "Manager2", Properties.Resources.Print_Manager_2, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

                WriteGroupTableEnd(xmlWriter);

                WriteGroupTable(xmlWriter, "Agent", 1);

                string value = SnmpConfiguration.GetParameter("SystemName").GetAttributeValue("Value");
                // Text values have leading and trailing NUL characters removed, and a null value
                // prints as an empty string.
                WriteParameter(xmlWriter, "SystemName", Properties.Resources.Print_System_Name, value != null ? value.Trim('\0') : "");

                value = SnmpConfiguration.GetParameter("SystemLocation").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "SystemLocation", "System Location", value != null ? value.Trim('\0') : "");

                value = SnmpConfiguration.GetParameter("SystemContact").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "SystemContact", Properties.Resources.Print_System_Contact, value != null ? value.Trim('\0') : "");


                WriteGroupTableEnd(xmlWriter);

                WriteGroupTable(xmlWriter, "Comunity Names", 1);

                value = SnmpConfiguration.GetParameter("GetCommunityName").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "GetCommunityName", Properties.Resources.Print_Get, value != null ? value.Trim('\0') : "");

                value = SnmpConfiguration.GetParameter("SetCommunityName").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "SetCommunityName", Properties.Resources.Print_Set, value != null ? value.Trim('\0') : "");

                value = SnmpConfiguration.GetParameter("TrapCommunityName").GetAttributeValue("Value");
                WriteParameter(xmlWriter, "TrapCommunityName", Properties.Resources.Print_Trap, value != null ? value.Trim('\0') : "");

                WriteGroupTableEnd(xmlWriter);

                WriteGroupTable(xmlWriter, "Enabled Traps", 1);

                // Each trap row shows the string form of the TrapEnable attribute, not a Value
                // attribute.
                value = SnmpConfiguration.GetParameter("ColdStartTrap").GetAttribute("TrapEnable").AsString();
                WriteParameter(xmlWriter, "ColdStartTrap", Properties.Resources.Print_Cold_Start_Trap, value);

                value = SnmpConfiguration.GetParameter("LinkDownTrap").GetAttribute("TrapEnable").AsString();
                WriteParameter(xmlWriter, "LinkDownTrap", Properties.Resources.Print_Link_Down_Trap, value);

                value = SnmpConfiguration.GetParameter("LinkUpTrap").GetAttribute("TrapEnable").AsString();
                WriteParameter(xmlWriter, "LinkUpTrap", Properties.Resources.Print_Link_Up_Trap, value);

                value = SnmpConfiguration.GetParameter("AuthenticationFailureTrap").GetAttribute("TrapEnable").AsString();
                WriteParameter(xmlWriter, "AuthenticationFailureTrap", Properties.Resources.Print_Authentication_Failure_Trap, value);

                WriteGroupTableEnd(xmlWriter);

                // Closes the level-0 SNMP table.
                WriteGroupTableEnd(xmlWriter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// write sntp information
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteSNTPInformation(XmlTextWriter xmlWriter)
        {
            // Level-0 SNTP table with one level-1 settings subtable; both are closed by the two
            // calls at the end.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_SNTP_Configuration, 0);
            WriteGroupTable(xmlWriter, Properties.Resources.Print_SNTP_Settings, 1);

            // The enable flag is printed as its raw value string and is not mapped to Enabled or
            // Disabled text.
            string enableSntp = SntpConfiguration.GetParameter("EnableSNTP").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "EnableSNTP", Properties.Resources.Print_SNTP, enableSntp);

            string value1 = SntpConfiguration.GetParameter("PrimaryServerIP1").GetAttributeValue("Value");
            string value2 = SntpConfiguration.GetParameter("PrimaryServerIP2").GetAttributeValue("Value");
            string value3 = SntpConfiguration.GetParameter("PrimaryServerIP3").GetAttributeValue("Value");
            string value4 = SntpConfiguration.GetParameter("PrimaryServerIP4").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "PrimaryServerIP", Properties.Resources.Print_Server_1_IP_Address, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

            value1 = SntpConfiguration.GetParameter("SecondaryServerIP1").GetAttributeValue("Value");
            value2 = SntpConfiguration.GetParameter("SecondaryServerIP2").GetAttributeValue("Value");
            value3 = SntpConfiguration.GetParameter("SecondaryServerIP3").GetAttributeValue("Value");
            value4 = SntpConfiguration.GetParameter("SecondaryServerIP4").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "SecondaryServerIP", Properties.Resources.Print_Server_2_IP_Address, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

            string pollingInterval = SntpConfiguration.GetParameter("PollingInterval").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "PollingInterval", Properties.Resources.Print_Polling_Interval, pollingInterval);

            WriteGroupTableEnd(xmlWriter);
            WriteGroupTableEnd(xmlWriter);

        }

        /// <summary>
        /// write security information
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteSecurityInformation(XmlTextWriter xmlWriter)
        {
            // Level-0 security table holding the HTTP row and the IP master subtable. It is closed
            // by the second WriteGroupTableEnd at the end.
            WriteGroupTable(xmlWriter, Properties.Resources.Print_Security, 0);

            string ewee = ramConfiguration.GetParameter("EWEE").GetAttribute("Value").AsString();
            // Only the exact string "1" prints Enabled; any other value, including null, prints
            // Disabled.
            WriteParameter(xmlWriter, "EWEE", Properties.Resources.Print_Enable_HTTP, ewee == "1" ? Properties.Resources.Enabled : Properties.Resources.Disabled);

            WriteGroupTable(xmlWriter, Properties.Resources.IPMaster, 1);
            string enableIpMaster = GenericInfomationConfiguration.GetParameter("EnableIPMaster").GetAttributeValue("Value");
            // Compared with == against "true", so a value of "True" or "1" prints Disabled.
            WriteParameter(xmlWriter, "EnableIPMaster", Properties.Resources.EnableIPMaster, enableIpMaster == "true" ? Properties.Resources.Enabled : Properties.Resources.Disabled);

            string value1 = GenericInfomationConfiguration.GetParameter("Master1IPAddress1").GetAttributeValue("Value");
            string value2 = GenericInfomationConfiguration.GetParameter("Master1IPAddress2").GetAttributeValue("Value");
            string value3 = GenericInfomationConfiguration.GetParameter("Master1IPAddress3").GetAttributeValue("Value");
            string value4 = GenericInfomationConfiguration.GetParameter("Master1IPAddress4").GetAttributeValue("Value");
            // Each of the three master addresses is joined from four octet parameters in the
            // generic information configuration.
            WriteParameter(xmlWriter, "IPMasteraddress1", Properties.Resources.IPMasteraddress1, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

             value1 = GenericInfomationConfiguration.GetParameter("Master2IPAddress1").GetAttributeValue("Value");
             value2 = GenericInfomationConfiguration.GetParameter("Master2IPAddress2").GetAttributeValue("Value");
             value3 = GenericInfomationConfiguration.GetParameter("Master2IPAddress3").GetAttributeValue("Value");
             value4 = GenericInfomationConfiguration.GetParameter("Master2IPAddress4").GetAttributeValue("Value");
             WriteParameter(xmlWriter, "IPMasteraddress2", Properties.Resources.IPMasteraddress2, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));


             value1 = GenericInfomationConfiguration.GetParameter("Master3IPAddress1").GetAttributeValue("Value");
             value2 = GenericInfomationConfiguration.GetParameter("Master3IPAddress2").GetAttributeValue("Value");
             value3 = GenericInfomationConfiguration.GetParameter("Master3IPAddress3").GetAttributeValue("Value");
             value4 = GenericInfomationConfiguration.GetParameter("Master3IPAddress4").GetAttributeValue("Value");
             WriteParameter(xmlWriter, "IPMasteraddress3", Properties.Resources.IPMasteraddress3, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));
            
            WriteGroupTableEnd(xmlWriter);
            WriteGroupTableEnd(xmlWriter);
        }

        /// <summary>
        /// write fdr information
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteFDRInformation(XmlTextWriter xmlWriter)
        {
            // The FDR section is one level-0 table with four rows in display form and no
            // subtables.
            WriteGroupTable(xmlWriter, Properties.Resources.FDRConfiguration, 0);

            string enableFDR = FdrConfiguration.GetParameter("EnableFDR").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "EnableFDR", Properties.Resources.Print_Fast_drive_replacement, enableFDR);

            string syncDir = FdrConfiguration.GetParameter("SynchroDirection").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "SynchroDirection", Properties.Resources.Print_Control_configuration, syncDir);


            string syncMode = FdrConfiguration.GetParameter("SynchroMode").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "syncmode", Properties.Resources.Print_Synchronization_mode, syncMode);


            string autoSyncCycle = FdrConfiguration.GetParameter("AutomaticSynchroCycle").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "AutomaticSynchroCycle", Properties.Resources.Print_Automatic_synchro_cycle, autoSyncCycle);

            WriteGroupTableEnd(xmlWriter);
        }

        /// <summary>
        /// write rstp information
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteRstpInformation(XmlTextWriter xmlWriter)
        {
            // RSTP
            WriteGroupTable(xmlWriter, Properties.Resources.Print_RSTP, 0);

            // Enable RSTP
            string enableRstp = RstpConfiguration.GetParameter("RSTPState").GetAttribute("Value").AsDisplayedValue();
            // The RSTP state row sits directly in the level-0 table, before the Bridge and Ports
            // subtables.
            WriteParameter(xmlWriter, "RSTPState", Properties.Resources.Print_Enable_RSTP, enableRstp);

            // Bridge subtable, closed by the next WriteGroupTableEnd before the Ports subtable
            // opens.
            WriteGroupTable(xmlWriter, "Bridge", 1);

            // Bridge Priority
            string bridgePriority = RstpConfiguration.GetParameter("BridgePriority").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "BridgePriority", Properties.Resources.Print_Bridge_Priority, bridgePriority);

            // Hello Time
            string helloTime = RstpConfiguration.GetParameter("HelloTime").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "HelloTime", Properties.Resources.Print_Hello_Time, helloTime);

            // Max Age Time
            string maxAgeTime = RstpConfiguration.GetParameter("MaxAgeTime").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "MaxAgeTime", Properties.Resources.Print_Max_age_time, maxAgeTime);

            WriteGroupTableEnd(xmlWriter);


            // Ports subtable with priority, path cost and mode for ports 1 and 2. The first of the
            // two final calls closes it, and the second closes the RSTP table.
            WriteGroupTable(xmlWriter, Properties.Resources.Prints_Ports, 1);

            // Port 1 Priority
            string port1Priority = RstpConfiguration.GetParameter("Port1Priority").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Port1Priority", Properties.Resources.Print_Port_1_priority, port1Priority);

            // Port 1 Path cost
            string port1PathCost = RstpConfiguration.GetParameter("Port1PathCost").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Port1PathCost", Properties.Resources.Print_Port_1_path_cost, port1PathCost);

            // Port 1 Mode
            string port1Select = RstpConfiguration.GetParameter("Port1Select").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Port1Select", Properties.Resources.Print_Port_1_select, port1Select);


            // Port 2 Priority
            string port2Priority = RstpConfiguration.GetParameter("Port2Priority").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Port2Priority", Properties.Resources.Print_Port_2_priority, port2Priority);

            // Port 2 Path cost
            string port2PathCost = RstpConfiguration.GetParameter("Port2PathCost").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Port2PathCost", Properties.Resources.Print_Port_2_path_cost, port2PathCost);

            // Port 2 Mode
            string port2Select = RstpConfiguration.GetParameter("Port2Select").GetAttribute("Value").AsDisplayedValue();
            WriteParameter(xmlWriter, "Port2Select", Properties.Resources.Print_Port_2_select, port2Select);


            WriteGroupTableEnd(xmlWriter);
            WriteGroupTableEnd(xmlWriter);

        }

        /// <summary>
        /// write dns information
        /// </summary>
        /// <param name="xmlWriter">xml writer instance</param>
        void WriteDNSInformation(XmlTextWriter xmlWriter)
        {
            // Level-0 DNS table with the automatic-address flag, printed as its raw string, and
            // the preferred and alternate server addresses.
            WriteGroupTable(xmlWriter, Properties.Resources.DNSConfiguration, 0);

            string dnsEnabled = DnsConfiguration.GetParameter("DNSEnabled").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "DNSEnabled", Properties.Resources.ObtainDNSserveraddressautomatically, dnsEnabled);


            string value1 = DnsConfiguration.GetParameter("PreferredDNSServerIP1").GetAttributeValue("Value");
            string value2 = DnsConfiguration.GetParameter("PreferredDNSServerIP2").GetAttributeValue("Value");
            string value3 = DnsConfiguration.GetParameter("PreferredDNSServerIP3").GetAttributeValue("Value");
            string value4 = DnsConfiguration.GetParameter("PreferredDNSServerIP4").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "PreferredDNSServerIP", Properties.Resources.PreferredDNSServer, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

            value1 = DnsConfiguration.GetParameter("AlternateDNSServerIP1").GetAttributeValue("Value");
            value2 = DnsConfiguration.GetParameter("AlternateDNSServerIP2").GetAttributeValue("Value");
            value3 = DnsConfiguration.GetParameter("AlternateDNSServerIP3").GetAttributeValue("Value");
            value4 = DnsConfiguration.GetParameter("AlternateDNSServerIP4").GetAttributeValue("Value");
            WriteParameter(xmlWriter, "AlternateDNSServerIP", Properties.Resources.AlternateDNSServer, string.Format("{0}.{1}.{2}.{3}", value1, value2, value3, value4));

            WriteGroupTableEnd(xmlWriter);
        }
        #endregion

        /// <summary>
        /// Write parameter in xml writer
        /// </summary>
        /// <param name="parameterId">Paramenter id</param>
        /// <param name="value">value of the parameter</param>
        /// <param name="xmlWriter">xml writer to which data needs to be written</param>
        /// <param name="longLabel">long lablel of parameter</param>
        void WriteParameter(XmlTextWriter xmlWriter, string parameterId, string longLabel, string value)
        {
            // Each row is a Parameter element with two Attribute children, left-aligned. Their
            // colId values match the TableHeader column ids. XmlTextWriter escapes special
            // characters in the label and value.
            xmlWriter.WriteStartElement(_XMLELEMENT_PARAMETER);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, parameterId);

            xmlWriter.WriteStartElement(_XMLELEMENT_ATTRIBUTE);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_COLID, "LongLabel");
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_VALUE, longLabel);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ALIGN, "left");
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(_XMLELEMENT_ATTRIBUTE);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_COLID, "CurrentValue");
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_VALUE, value);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ALIGN, "left");
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Write the group table end element to xml writer
        /// </summary>
        /// <param name="xmlWriter"></param>
        void WriteGroupTableEnd(XmlTextWriter xmlWriter)
        {
            // Closes whatever element is innermost. It must therefore be called once for each
            // WriteGroupTable, in reverse order of opening.
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Opens a NestedTable element and leaves it open for the caller to close with
        /// WriteGroupTableEnd. The label serves as both id and label, and level only controls the
        /// indent prefix.
        /// </summary>
        void WriteGroupTable(XmlWriter xmlWriter, string label, int level)
        {
            // The prefix is level×6 non-breaking spaces, then '>', then two more. Level 0 gives
            // '>' plus two spaces; level 1 gives six spaces, '>' and two spaces.
            string indent = new string('\xA0', level * 6) + ">" + new string('\xA0', 2);
            // ToArgb written as eight hex digits starts with the alpha byte, which Substring(2)
            // drops. LightGray (211, 211, 211) therefore becomes "#D3D3D3".
            string color = "#" + Color.LightGray.ToArgb().ToString("X8").Substring(2);

            xmlWriter.WriteStartElement(_XMLELEMENT_NESTEDTABLE);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, label);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_PREFIX, indent);
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, label);
            // Every nested table spans three columns, and the number is written culture-invariant.
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_COLSPAN, 3.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_BGCOLOR, color);
        }

        /// <summary>
        /// Builds the fallback table: a ParameterTable with id and label "Empty" and empty
        /// FdtDocumentVariables and TableHeader children, so the consumer still receives the same
        /// root structure.
        /// </summary>
        string GetXmlEmptyDataTable()
        {
            StringBuilder dataTable = new StringBuilder();

            using (StringWriter stringWriter = new StringWriter(dataTable))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
            {
                xmlWriter.WriteStartElement(_XMLELEMENT_PARAMTABLE);
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_ID, "Empty");
                xmlWriter.WriteAttributeString(_XMLELEMENTATTRIB_LABEL, "Empty");
                xmlWriter.WriteStartElement(_XMLELEMENT_FDTDOCVAR);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement(_XMLELEMENT_TABLEHEADER);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }

            return dataTable.ToString();
        }

        /// <summary>
        /// Maps a document variable to the column id it reads. Unit, and any value without a case,
        /// returns null, which GetModbusTCPCustom skips.
        /// </summary>
        string GetFdtDocumentVariableMapping(eFdtDocVariable fdtDocVariable)
        {
            string docVariableMapping = null;
            switch (fdtDocVariable)
            {

                case eFdtDocVariable.FdtDocVar_Name:
                    docVariableMapping = "Code";
                    break;

                case eFdtDocVariable.FdtDocVar_Descriptor:
                    docVariableMapping = "LongLabel";
                    break;

                case eFdtDocVariable.FdtDocVar_Display:
                    docVariableMapping = "CurrentValue";
                    break;

                case eFdtDocVariable.FdtDocVar_LowerRange:
                    docVariableMapping = "MinValue";
                    break;

                case eFdtDocVariable.FdtDocVar_UpperRange:
                    docVariableMapping = "MaxValue";
                    break;

                case eFdtDocVariable.FdtDocVar_StatusFlag:
                    docVariableMapping = "Modified";
                    break;
            }

            return docVariableMapping;
        }
               
        /// <summary>
        /// The device name is stored as eight 16-bit words in RAM parameters PAN0 to PAN7. Each
        /// word carries up to two ASCII characters, so the name is at most 16 characters.
        /// </summary>
        string ReadDeviceName()
        {
            ushort[] nameArray = new ushort[8];

            for (int i = 0; i < 8; i++)
            {
                bool paramFs;
                // A missing or non-UInt16 parameter reads as 0, which adds no characters.
                nameArray[i] = ReadUintValue("PAN" + i, out paramFs);
            }

            return GetUintToString(nameArray);
        }

        /// <summary>
        /// Returns the UInt16 Value attribute of a RAM parameter. It returns 0 when the model is
        /// missing, the parameter is missing or its Value is not a UInt16Attribute, and the out
        /// flag is always set to false.
        /// </summary>
        ushort ReadUintValue(string paramId, out bool paramModifiedFs)
        {
            paramModifiedFs = false;

            // The check is on deviceModel, but the constructor assigns it and ramConfiguration
            // together.
            if (deviceModel != null)
            {
                var userconf = ramConfiguration.GetParameter(paramId);
                if (userconf != null)
                {
                    var UI2 = userconf.GetAttribute("Value") as ParametersManager.Valorizations.Attributes.UInt16Attribute;
                    if (UI2 != null)
                    {
                        return UI2.Value;
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// Splits each 16-bit word into two bytes, high byte first, keeps the nonzero bytes and
        /// decodes the result as ASCII. An all-zero array gives an empty string.
        /// </summary>
        string GetUintToString(ushort[] nameArray)
        {
            List<byte> asciiStringAsList = new List<byte>();

            for (int i = 0; i < nameArray.Length; i++)
            {
                // GetBytes returns bytes in machine order, low byte first on little-endian
                // systems, and the reverse puts the high byte first there. For example, 0x4142
                // yields 0x41 then 0x42, read as "AB".
                var byteArray = BitConverter.GetBytes((short)nameArray[i]);

                Array.Reverse(byteArray);

                if (byteArray != null)
                {
                    // Zero bytes are dropped rather than ending the string. A word 0x4100 adds
                    // only 'A', and padding anywhere in the eight words is ignored.
                    if (byteArray[0] != 0)
                    {
                        asciiStringAsList.Add(byteArray[0]);
                    }

                    if (byteArray[1] != 0)
                    {
                        asciiStringAsList.Add(byteArray[1]);
                    }
                }
            }

            // Encoding.ASCII decodes any byte above 0x7F as '?'.
            return Encoding.ASCII.GetString(asciiStringAsList.ToArray());
        }
	}
}

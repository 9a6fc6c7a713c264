/*
 * Supplies the rows, brand image and drive image used when printing a drive's topology table.
 * TopologyDescriptors builds an ordered list of label and value rows from the
 * "Drive_Identification" parameter of the "Drive_Current" configuration. The list has a
 * characteristics section, a structure section and a configuration section. The structure section
 * covers the drive, its control, power and embedded boards, and up to two option boards; the
 * configuration section gives the software release. Header rows carry an empty value and one of
 * two color strings. DriveImagePath and GetDeviceName both read the extra-data parameter manager
 * found by the same element id.
 */
using System.Collections.Generic;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.System;
using BriraTix.Properties;
using ParametersManager.Valorizations.Configurations;
using System.Reflection;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;

namespace BriraTix.DataToPrint
{
    public class PrintTopology : GetTopologyTableToPrint
    {
        private const string _BRAND_IMAGE_PATH = @"Lanratra\BrandLogoForPrinting.gif";
        /// <summary>
        /// Folder prefix that DriveImagePath removes from the device logo path.
        /// </summary>
        private const string _BITMAP_FOlDER_PATH = @"Bitmaps\";

        /// <summary>
        /// Element id of the extra-data parameter manager, used both for the logo path and for the
        /// device name.
        /// </summary>
        private const string _EXTRADATA_PM_FULL_ID = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string _DEVICE_LOGO_BITMAPPATH_ATTRIBUTE = "MDL#LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.deviceLogo.bitmapPath";

        // Colors
        private const string _COLOR_LIGHTGRAY = "#C0C0C0";
        /// <summary>
        /// _COLOR_LIGHTGRAY marks the three section headers; this color marks the sub-headers for
        /// the drive, its boards and the option slots.
        /// </summary>
        private const string _COLOR_LIGHTLIGHTGRAY = "#F0F0F0";

        public PrintTopology(IDeviceBrick serviceOwner) : base(serviceOwner)
        {
        }

        #region Overrided properties

        /// <summary>
        /// The order of the Add calls is the print order, so moving a call moves its row in the
        /// printed table.
        /// </summary>
        protected override IList<TopologyDescriptor> TopologyDescriptors
        {
            get
            {

                // m_topologyConfig comes from the base class; without a "Drive_Current"
                // sub-configuration, no table is built and null is returned.
                IConfiguration driveCurrentConfigurationCurrent = m_topologyConfig.GetSubConfiguration("Drive_Current");
                if (driveCurrentConfigurationCurrent == null)
                {
                    return null;
                }
                
                // Identification parameters info
                ParametersManager.Valorizations.Parameters.IParameter parameterParameter = driveCurrentConfigurationCurrent.GetParameter("Drive_Identification");
                // A new list is built each time the property is read. Each row pairs a label from
                // Resources with an attribute rendered by AsString(). The drive reference appears
                // twice: once as a characteristic and once as the drive sub-header under
                // structure. The device name row comes from GetDeviceName rather than from the
                // identification parameter.
                IList<TopologyDescriptor> topologyDescriptors = new List<TopologyDescriptor>();
                // Characteristics
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Characteristics, string.Empty, _COLOR_LIGHTGRAY));
                // Reference
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Reference, parameterParameter.GetAttribute("Drive_Displayed Reference").AsString()));
                // Hardware Type
                    topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Hardware_Type, parameterParameter.GetAttribute("Drive_HardwareType").AsString()));
                // Supply Voltage
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Supply_Voltage, parameterParameter.GetAttribute("Drive_Supply Voltage").AsString()));
                // Nominal Power
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Nominal_Power, parameterParameter.GetAttribute("Drive_Nominal Power").AsString()));
                // Nominal Current
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Nominal_Current, parameterParameter.GetAttribute("Drive_Nominal Current").AsString()));
                // Device name
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Device_Name, GetDeviceName()));

                // Structure
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Structure, string.Empty, _COLOR_LIGHTGRAY));
                // Drive Reference
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Device, parameterParameter.GetAttribute("Drive_Displayed Reference").AsString(), _COLOR_LIGHTLIGHTGRAY));
                // Serial Number
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Serial_Number, parameterParameter.GetAttribute("Drive_Product serial number").AsString()));
                // Fieldbus
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Filedbus, parameterParameter.GetAttribute("Drive_Fieldbus").AsString()));
                 // Address
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Address, parameterParameter.GetAttribute("Drive_FieldbusAddress").AsString()));
                //Version
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Version, parameterParameter.GetAttribute("Drive_Firmware Version").AsString()));
                // Control Board Header
                topologyDescriptors.Add(new TopologyDescriptor(Resources.ControlBoardHeader, string.Empty, _COLOR_LIGHTLIGHTGRAY));
                // Control Board Serial Number
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Serial_Number, parameterParameter.GetAttribute("Drive_Internal Card 1 Info.SerialNumber").AsString()));
                // Control Board Version
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Version, parameterParameter.GetAttribute("Drive_Internal Card 1 Info.Version").AsString()));
                // Power Board Header
                topologyDescriptors.Add(new TopologyDescriptor(Resources.PowerBoardHeader, string.Empty, _COLOR_LIGHTLIGHTGRAY));
                // Power Board Serial Number
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Serial_Number, parameterParameter.GetAttribute("Drive_Internal Card 2 Info.SerialNumber").AsString()));
                // Power Board Version
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Version, parameterParameter.GetAttribute("Drive_Internal Card 2 Info.Version").AsString()));
                // Embedded Card Header
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Embedded_Comm, string.Empty, _COLOR_LIGHTLIGHTGRAY));
                // Embedded Card Fieldbus
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Filedbus, parameterParameter.GetAttribute("Drive_Embedded Card Fieldbus").AsString()));
                // Embedded Card Fieldbus Address
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Address, parameterParameter.GetAttribute("Drive_Embedded Card Fieldbus Address").AsString()));
                // Embedded Card Version
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Version, parameterParameter.GetAttribute("Drive_Internal Card 6 Info.Version").AsString()));

                // Option Boards
                IConfiguration configurationOB1 = driveCurrentConfigurationCurrent.GetSubConfiguration("OB1_Current");
                // Option board 1 is printed under slot A only when its sub-configuration exists,
                // its identification parameter exists, and both its reference and vendor name are
                // non-empty; otherwise no slot A rows appear.
                if (configurationOB1 != null)
                {
                    // Assigned inside the condition below, so a missing identification parameter
                    // is caught before any of its attributes is read.
                    ParametersManager.Valorizations.Parameters.IParameter parameterOB1;
                    if ((parameterOB1 = configurationOB1.GetParameter("OB1_Identification")) != null)
                    {
                        // OB Name
                        string obName = parameterOB1.GetAttribute("OB1_Name").AsString();
                        // OB Reference
                        string obReference = parameterOB1.GetAttribute("OB1_Reference").AsString();
                        // OB VendorName
                        string obVendorName = parameterOB1.GetAttribute("OB1_VendorName").AsString();
                        // The vendor name is used only for this check. The printed rows are the
                        // board name as the slot header, the reference, and a version read from
                        // the drive's own "Drive_Option Board 1 Info.Version" attribute rather
                        // than from the board configuration.
                        if (!string.IsNullOrEmpty(obReference) && !string.IsNullOrEmpty(obVendorName))
                        {
                            // OB Slot
                            topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Slot_A, obName, _COLOR_LIGHTLIGHTGRAY));
                            // OB Reference
                            topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Reference, obReference));
                            // OB Version
                            topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Version, parameterParameter.GetAttribute("Drive_Option Board 1 Info.Version").AsString()));
                        }
                    }
                }

                // Option board 2 follows the same rules with the OB2 names, slot B and the drive's
                // "Option Board 2" version attribute, so two, one or none of the boards can be
                // printed.
                IConfiguration configurationOB2 = driveCurrentConfigurationCurrent.GetSubConfiguration("OB2_Current");
                if (configurationOB2 != null)
                {
                    ParametersManager.Valorizations.Parameters.IParameter parameterOB2;
                    if ((parameterOB2 = configurationOB2.GetParameter("OB2_Identification")) != null)
                    {
                        // OB2 Name
                        string obName = parameterOB2.GetAttribute("OB2_Name").AsString();
                        // OB2 Reference
                        string obReference = parameterOB2.GetAttribute("OB2_Reference").AsString();
                        // OB2 VendorName
                        string obVendorName = parameterOB2.GetAttribute("OB2_VendorName").AsString();
                        if (!string.IsNullOrEmpty(obReference) && !string.IsNullOrEmpty(obVendorName))
                        {
                            // OB Slot
                            topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Slot_B, obName, _COLOR_LIGHTLIGHTGRAY));
                            // OB Reference
                            topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Reference, obReference));
                            // OB Version
                            topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Version, parameterParameter.GetAttribute("Drive_Option Board 2 Info.Version").AsString()));
                        }
                    }
                }

                // Configuration
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Configurations, string.Empty, _COLOR_LIGHTGRAY));
                // Software release
                topologyDescriptors.Add(new TopologyDescriptor(Resources.Print_Software_Release, Assembly.GetExecutingAssembly().GetName().Version.ToString()));

                // The list ends with the configuration header and the software release. The
                // release is the executing assembly's four-part version string, not a value read
                // from the drive.
                return topologyDescriptors;
            }
        }

        /// <summary>
        /// A fixed relative path; no lookup is made.
        /// </summary>
        protected override string BrandImagePath
        {
            get { return _BRAND_IMAGE_PATH; }
        }

        protected override string DriveImagePath
        {
            get
            {
                // Kept when the extra-data parameter manager or its logo attribute is missing.
                string driveImagePath = base.DriveImagePath;
                // Looked up through the kernel's element provider on every read of the property.
                ParametersManagerBrick parametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_EXTRADATA_PM_FULL_ID);
                if (parametersManagerBrick != null)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute deviceLogoBitmapPathAttribute = parametersManagerBrick.parameterManagerPort.GetAttribute(_DEVICE_LOGO_BITMAPPATH_ATTRIBUTE);
                    if (deviceLogoBitmapPathAttribute != null)
                    {
                        // Uses the displayed value with every occurrence of the folder prefix
                        // removed; for example, Bitmaps\Drive.gif becomes Drive.gif.
                        driveImagePath = deviceLogoBitmapPathAttribute.AsDisplayedValue().Replace(_BITMAP_FOlDER_PATH, string.Empty);
                    }
                }
                return driveImagePath;
            }
        }

        #endregion Overrided properties

        #region Private methods

        /// <summary>
        /// Reads the project's device name from the extra-data parameter manager. Returns an empty
        /// string when the manager or the attribute is missing.
        /// </summary>
        private string GetDeviceName()
        {
            string deviceName = string.Empty;

            ParametersManagerBrick extraDataPmb = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_EXTRADATA_PM_FULL_ID);
            if ((extraDataPmb != null))
            {
                ParametersManager.Valorizations.Attributes.IAttribute attributeDeviceName = extraDataPmb.parameterManagerPort.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DeviceName");
                if (attributeDeviceName != null)
                {
                    deviceName = attributeDeviceName.AsString();
                }
            }
            return deviceName;
        }

        #endregion Private methods
    }
}

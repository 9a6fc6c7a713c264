namespace CommonDtmShared.Ethernet
{
    using System;
    using CommonParameterTemplates;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// This class contains the particular parameters HIM level,
    /// NVO object and their corresponding IDs which are used to
    /// interact with protocol manager for read or write action.
    /// </summary>
    public class EthernetSettingInfo
    {
        /// <summary>
        /// Get generic ethernet setting
        /// </summary>
        public const string GetGenericEthernetSettingFallbackInfo = "GetGenericEthernetSettingFallbackInfo";

        /// <summary>
        /// Get the Rate settings
        /// </summary>
        public const string GetRateSetting = "GetRateSetting";

        /// <summary>
        /// Get the selected Rate settings
        /// </summary>
        public const string GetSelectedRateSetting = "GetSelectedRateSetting";
        /// <summary>
        /// Get the selected Rate settings2
        /// </summary>
        public const string GetSelectedRateSetting2 = "GetSelectedRateSetting2";

        /// <summary>
        /// Get the RSTP State settings
        /// </summary>
        public const string GetRSTPState = "RSTPState";

        /// <summary>
        /// To get the IP Assignment Modes
        /// </summary>
        public const string GetIpAssignmentModes = "GetIPAssignmentModes";

        /// <summary>
        /// To get the selected IP Assignment Mode
        /// </summary>
        public const string GetSelectedIpAssignmentMode = "GetSelectedIpAssignmentMode";

        /// <summary>
        /// To get the selected Storm Protection
        /// </summary>
        public const string GetSelectedStormProtection = "GetSelectedStormProtection";


        /// <summary>
        /// Get the Ip Address 
        /// </summary>
        public const string GetIpAddress = "GetIpAddress";

        /// <summary>
        /// Get the Ip Subnet 
        /// </summary>
        public const string GetIpSubnetMask = "GetIpSubnetMask";

        /// <summary>
        /// Get the Ip Gateway Address 
        /// </summary>
        public const string GetIpGateway = "GetIpGateway";

        /// <summary>
        /// Get the device name
        /// </summary>
        public const string GetDeviceName = "GetDeviceName";

        /// <summary>
        /// Update IpAddress
        /// </summary>
        public const string UpdateIpAddress = "UpdateIpAddress";

        /// <summary>
        /// Update Subnet Mask
        /// </summary>
        public const string UpdateSubnetMask = "UpdateSubnetMask";

        /// <summary>
        /// Update Gateway 
        /// </summary>
        public const string UpdateGatewayAddress = "UpdateGatewayAddress";

        /// <summary>
        /// Update rds setting
        /// </summary>
        public const string UpdateRateSetting = "UpdateRateSetting";

        /// <summary>
        /// Update rds setting2
        /// </summary>
        public const string UpdateRateSetting2 = "UpdateRateSetting2";

        /// <summary>
        /// Update network setting, ip assignment mode
        /// </summary>
        public const string UpdateIpAssignmentMode = "UpdateIPAssignmentMode";

        /// <summary>
        /// Update network setting, device name
        /// </summary>
        public const string UpdateDeviceName = "UpdateDeviceName";

        /// <summary>
        /// Update  Storm Protection
        /// </summary>
        public const string UpdateStormProtection = "UpdateStormProtection";

        /// <summary>
        /// Update SwapToLittleEndian 
        /// </summary>
        public const string UpdateSwapToLittleEndian = "UpdateSwapToLittleEndian";

        /// <summary>
        /// Update FallbackMode
        /// </summary>
        public const string UpdateFallbackMode = "UpdateFallbackMode";

        /// <summary>
        /// Update Timeout
        /// </summary>
        public const string UpdateTimeout = "UpdateTimeout";

        /// <summary>
        /// Update HoldupTime
        /// </summary>
        public const string UpdateHoldupTime = "UpdateHoldupTime";
    }

    /// <summary>
    /// Define the Ethernet Settings Data class
    /// </summary>
    [Serializable()]
    public class EthernetSettingsData
    {

        /// <summary>
        /// To Get and Set the Current Value
        /// </summary>
        public string CurrentValue { get; set; }


        /// <summary>
        /// To Get and Set the Ui component state
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// To Get and Set the Is Direct Mode or not?
        /// </summary>
        public bool IsDirectMode { get; set; }


        /// <summary>
        /// To Get and Set the Current value is modified
        /// </summary>
        public bool ModifiedValue { get; set; }


        /// <summary>
        /// To Get and Set the Current value is modified for Control word
        /// </summary>
        public bool ModifiedCvValue { get; set; }

        /// <summary>
        /// To Get and Set the ui control name
        /// </summary>
        public string UiControl { get; set; }

        /// <summary>
        /// To Get and Set the ui control value
        /// </summary>
        public object UiValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetSettingsData" /> class.
        /// </summary>
        public EthernetSettingsData()
        {
            // Controls start enabled unless a sender clears this flag.
            this.Enable = true;
        }
    }

    /// <summary>
    /// This class will be used to get UI controls id from the 
    /// parameter id to update the UI corresponding to value
    /// update.
    /// </summary>
    public class EthernetSettingsUiControlsId
    {
        /// <summary>
        /// Device Name UI control ID
        /// </summary>
        public const string DeviceName = "DeviceName";

        /// <summary>
        /// IP Assignment Mode UI control ID
        /// </summary>
        public const string IpAssignmentMode = "IpAssignmentMode";

        /// <summary>
        /// IP Address UI control ID
        /// </summary>
        public const string IpAddress = "IpAddress";

        /// <summary>
        /// Gateway UI control ID
        /// </summary>
        public const string GatewayAddress = "GatewayAddress";

        /// <summary>
        /// SubnetMask UI control ID
        /// </summary>
        public const string SubnetMask = "SubnetMask";

        /// <summary>
        /// Rate Setting  UI control ID
        /// </summary>
        public const string RateSetting = "RateSetting";

        /// <summary>
        /// Rate Setting2 UI control ID
        /// </summary>
        public const string RateSetting2 = "RateSetting2";

        /// <summary>
        /// Storm Protection UI control ID
        /// </summary>
        public const string StormProtection = "StormProtection";

        /// <summary>
        /// Swap To Little Endian UI control ID
        /// </summary>
        public const string SwapToLittleEndian = "SwapToLittleEndian";

        /// <summary>
        /// Fall Back Mode  UI control ID
        /// </summary>
        public const string FallbackMode = "FallbackMode";

        /// <summary>
        /// Timeout UI control ID
        /// </summary>
        public const string Timeout = "TimeOut";

        /// <summary>
        /// Holdup time UI control ID
        /// </summary>
        public const string HoldupTime = "HoldUpTime";
    }

    /// <summary>
    /// This class is used for each events will be used which are used in
    /// RPC calls from requester to performs events.
    /// </summary>
    public class EthernetSettingsEventsId
    {
        /// <summary>
        /// Modified Save Value Event  
        /// </summary>
        public const string ModifiedFSValueChange = "ModifiedFSValueChange";

        /// <summary>
        /// Modified Control Word Modification Event  
        /// </summary>
        public const string ModifiedCvValueChange = "ModifiedCVValueChange";

        /// <summary>
        /// Rate Setting Event  
        /// </summary>
        public const string RDSValueChange = "RDSValueChange";

        /// <summary>
        /// Rate Setting2 Event  
        /// </summary>
        public const string RDSValueChange2 = "RDSValueChange2";

        /// <summary>
        /// Rstp State Event  
        /// </summary>
        public const string RstpStateChange = "RstpStateChange";

        /// <summary>
        /// Device Name Modification Event  
        /// </summary>
        public const string DeviceNameValueChange = "DeviceNameValueChange";

        /// <summary>
        /// IP Assignment Mode Event  
        /// </summary>
        public const string IPModeValueChange = "IPModeValueChange";

        /// <summary>
        /// IP Event  
        /// </summary>
        public const string IPAddressChange = "IPAddressChange";

        /// <summary>
        /// Gateway Event  
        /// </summary>
        public const string IPGatewayAddressChange = "IPGatewayAddressChange";

        /// <summary>
        /// SubnetMask Event  
        /// </summary>
        public const string IPSubnetMaskChange = "IPSubnetMaskChange";

        /// <summary>
        /// Swap To Little Endian Event  
        /// </summary>
        public const string SwapToLittleEndianChange = "SwapToLittleEndianChange";

        /// <summary>
        /// Storm Protection Event  
        /// </summary>
        public const string StormProtectionChange = "StormProtectionChange";

        /// <summary>
        /// Enable Single Point Related Control Change
        /// </summary>
        public const string EnableSinglePointRelatedControlChange = "EnableSinglePointRelatedControlChange";

        /// <summary>
        /// Update Value
        /// </summary>
        public const string UpdateValue = "UpdateValue";

        /// <summary>
        /// Value change
        /// </summary>
        public const string ValueChange = "ValueChange";

        /// <summary>
        /// Eetherent option card change
        /// </summary>
        public const string EthernetOptionCardChange = "EthernetOptionCardChange";

    }

    /// <summary>
    /// This class will be used for the ip result validation
    /// purpose to check and validate the ip result.
    /// </summary>
    [Serializable()]
    public class IPAddressId
    {
        /// <summary>
        /// IPAddress 
        /// </summary>
        public const string IpAddress = "IPAddress";

        /// <summary>
        /// GatewayAddress 
        /// </summary>
        public const string GatewayAddress = "GatewayAddress";

        /// <summary>
        /// SubnetMask 
        /// </summary>
        public const string SubnetMask = "SubnetMask";
    }

    /// <summary>
    /// This class will be used for updating
    /// ip address bytes.
    /// </summary>
    [Serializable()]
    public class UpdateIpAddressByteObject
    {
        /// <summary>
        /// Value of one octet of an address.
        /// </summary>
        public byte ipAddressByte;

        /// <summary>
        /// Position of the octet within the address. Its range is not checked here.
        /// </summary>
        public int ipAddressFieldIndex;

        /// <summary>
        /// Which address the octet belongs to. It is compared with IPAddressId values.
        /// </summary>
        public string ipAddressType;
    }

    /// <summary>
    /// This class contains the particular parameters HIM level,
    /// NVO object and their corresponding IDs which are used to
    /// interact with protocol manager for read or write action.
    /// </summary>
    public class EmbeddedEthernetParameters
    {
        /// <summary>
        /// Device Name 
        /// </summary>
        public const string DEVICE_NAME_ID = "PAN";

        /// <summary>
        /// IP Mode
        /// </summary>
        public const string IPMode = "IM00";

        /// <summary>
        /// Rate Settings
        /// </summary>
        public const string RateSetting = "RDS1";

        /// <summary>
        /// Rate Settings
        /// </summary>
        public const string RateSetting2 = "RDS2";

        /// <summary>
        /// Storm protection
        /// </summary>
        public const string StormProtection = "StormProtection";

        /// <summary>
        /// Enable Web
        /// </summary>
        public const string EnableWeb = "EWEE";

        /// <summary>
        /// Swap To Little Endian
        /// </summary>
        public const string SwapToLittleEndian = "TWOE";

        /// <summary>
        /// Time out
        /// </summary>
        public const string TimeOut = "TTOB";

        /// <summary>
        /// IP address Identifier
        /// </summary>
        public const string IPAddressIdentifier = "IC";

        /// <summary>
        /// Ip Address A
        /// </summary>
        public const string IPAddressA = "IC01";

        /// <summary>
        /// Ip Address B
        /// </summary>
        public const string IPAddressB = "IC02";

        /// <summary>
        /// Ip Address C
        /// </summary>
        public const string IPAddressC = "IC03";

        /// <summary>
        /// Ip Address D
        /// </summary>
        public const string IPAddressD = "IC04";

        /// <summary>
        /// Ip Mask or Subnet mask identifier
        /// </summary>
        public const string IPMaskIdentifier = "IM";

        /// <summary>
        /// Ip Subnet Mask A
        /// </summary>
        public const string IPMaskA = "IM01";

        /// <summary>
        /// Ip Subnet Mask B
        /// </summary>
        public const string IPMaskB = "IM02";

        /// <summary>
        /// Ip Subnet Mask C
        /// </summary>
        public const string IPMaskC = "IM03";

        /// <summary>
        /// Ip Subnet Mask D
        /// </summary>
        public const string IPMaskD = "IM04";

        /// <summary>
        /// Ip Gateway Identifier
        /// </summary>
        public const string IPGatewayIdentifier = "IG";

        /// <summary>
        /// Ip Gateway A
        /// </summary>
        public const string IPGatewayA = "IG01";

        /// <summary>
        /// Ip Gateway B
        /// </summary>
        public const string IPGatewayB = "IG02";

        /// <summary>
        /// Ip Gateway C
        /// </summary>
        public const string IPGatewayC = "IG03";

        /// <summary>
        /// Ip Gateway D
        /// </summary>
        public const string IPGatewayD = "IG04";
    }

    /// <summary>
    /// This class contains the particular parameters HIM level,
    /// NVO object and their corresponding IDs which are used to
    /// interact with protocol manager for read or write action.
    /// </summary>
    public class OptionBoardEthernetParameters
    {
        /// <summary>
        /// Device Name 
        /// </summary>
        public const string DEVICE_NAME_ID = "PAN";

        /// <summary>
        /// IP Mode
        /// </summary>
        public const string IPMode = "IM10";


        /// <summary>
        /// Rate Settings
        /// </summary>
        public const string RateSetting = "RDS1";

        /// <summary>
        /// Rate Settings
        /// </summary>
        public const string RateSetting2 = "RDS2";

        /// <summary>
        /// Storm Protection
        /// </summary>
        public const string StormProtection = "StormProtection";


        /// <summary>
        /// Enable Web
        /// </summary>
        public const string EnableWeb = "EWE";

        /// <summary>
        /// Swap To Little Endian
        /// </summary>
        public const string SwapToLittleEndian = "TWOC";

        /// <summary>
        /// Time out
        /// </summary>
        public const string TimeOut = "TOUT";

        /// <summary>
        /// IP address Identifier
        /// </summary>
        public const string IPAddressIdentifier = "IC1";

        /// <summary>
        /// Ip Address A
        /// </summary>
        public const string IPAddressA = "IC11";

        /// <summary>
        /// Ip Address B
        /// </summary>
        public const string IPAddressB = "IC12";

        /// <summary>
        /// Ip Address C
        /// </summary>
        public const string IPAddressC = "IC13";

        /// <summary>
        /// Ip Address D
        /// </summary>
        public const string IPAddressD = "IC14";

        /// <summary>
        /// Ip Mask or Subnet mask identifier
        /// </summary>
        public const string IPMaskIdentifier = "IM1";

        /// <summary>
        /// Ip Subnet Mask A
        /// </summary>
        public const string IPMaskA = "IM11";

        /// <summary>
        /// Ip Subnet Mask B
        /// </summary>
        public const string IPMaskB = "IM12";

        /// <summary>
        /// Ip Subnet Mask C
        /// </summary>
        public const string IPMaskC = "IM13";

        /// <summary>
        /// Ip Subnet Mask D
        /// </summary>
        public const string IPMaskD = "IM14";

        /// <summary>
        /// Ip Gateway Identifier
        /// </summary>
        public const string IPGatewayIdentifier = "IG1";

        /// <summary>
        /// Ip Gateway A
        /// </summary>
        public const string IPGatewayA = "IG11";

        /// <summary>
        /// Ip Gateway B
        /// </summary>
        public const string IPGatewayB = "IG12";

        /// <summary>
        /// Ip Gateway C
        /// </summary>
        public const string IPGatewayC = "IG13";

        /// <summary>
        /// Ip Gateway D
        /// </summary>
        public const string IPGatewayD = "IG14";
    }
}

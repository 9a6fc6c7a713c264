namespace CommonDtmFunctions
{
    /// <summary>Names and values the device functions share.</summary>
    public static class GlobalConstants
    {
        /// <summary>The standard drive family (argument of the safety screen).</summary>
        public const string Param_Standard = "Standard";
        public const string Attribute_FactoryValue = "FactoryValue";
        public const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        public const string SynchronizedAttributeEnumYes = "YES";
        public const string InPutEmbbededScanningParameters = "InPutEmbbededScanningParameters";
        public const string OutPutEmbbededScanningParameters = "OutPutEmbbededScanningParameters";
        public const string InPutAdvanceScanningParameters = "InPutAdvanceScanningParameters";
        public const string OutPutAdvanceScanningParameters = "OutPutAdvanceScanningParameters";

        /// <summary>Bits of the drive's FRY parameter (areas a factory setting resets).</summary>
        [System.Flags]
        public enum FactoryParameter : ushort
        {
            NONE = 0,
            DRIVE_CONFIG = 1
        }
    }

    /// <summary>Model, configuration and drive service ids the device functions use.</summary>
    public static class Constants
    {
        public const string ReadParamsNonCons = "ReadParamsNonCons";
        public const string DeletePresetConfig = "DeletePresetConfig";

        public static class ModelType
        {
            public const string DeviceParameters = "DeviceParameters";
        }

        public static class ConfigurationType
        {
            public const string RAM = "RAM";
        }
    }
}

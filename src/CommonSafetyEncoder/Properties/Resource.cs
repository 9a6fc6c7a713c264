using System.Globalization;

namespace CommonSafetyEncoder.Properties
{
    /// <summary>
    /// Texts of the safety encoder's messages (English).
    /// </summary>
    public static class Resource
    {
        /// <summary>Culture of the texts (kept for callers; the texts are English).</summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>Shown when the device refuses to validate the safety configuration.</summary>
        public static string SafetyConfValidationFailure
        {
            get { return "The safety configuration could not be validated on the device."; }
        }

        /// <summary>Title of the export error message.</summary>
        public static string ExportErrorHeader
        {
            get { return "Export error"; }
        }

        /// <summary>Body of the export error message.</summary>
        public static string ExportErrorDescription
        {
            get { return "The safety configuration could not be exported."; }
        }
    }
}

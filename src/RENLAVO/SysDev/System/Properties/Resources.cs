namespace RENLAVO.SysDev.System.Properties
{
    using global::System.Globalization;

    /// <summary>
    /// Texts of the system services' messages (English). Internal, as the namespace's own resources
    /// are: the product namespaces that import this namespace take their texts from their own
    /// resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Gets or sets the culture of the texts (kept for callers; the texts are English).</summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>Gets the question asked before a download.</summary>
        internal static string MESSAGE_DOWNLOAD_CONFIRMATION
        {
            get { return "Download confirmation: the configuration of the project will replace the configuration of the device. Do you want to continue?"; }
        }

        /// <summary>Gets the title of the download question.</summary>
        internal static string MESSAGE_DOWNLOAD_CONFIRMATION_TITLE
        {
            get { return "Download confirmation"; }
        }
    }
}

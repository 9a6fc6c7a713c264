namespace CommonDtmShared.Properties
{
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Texts and embedded data of the shared library (the strongly-typed resource class of this
    /// library has no designer file in the tree). The texts are the readable form of their keys.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// Content of the MANIFEST.MF entry put into every software/parameter package built by
        /// PrepareFileUtility: a minimal manifest (version line followed by the blank line that
        /// ends the main section).
        /// </summary>
        private const string ManifestText = "Manifest-Version: 1.0\r\n\r\n";

        /// <summary>
        /// Culture used for the texts; kept for callers that set it like on other resource
        /// classes. The texts are not localised.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The MANIFEST.MF file (ASCII). A new array is returned on each call, so a caller may
        /// change it without affecting the next package.
        /// </summary>
        internal static byte[] MANIFEST
        {
            get { return Encoding.ASCII.GetBytes(ManifestText); }
        }

        /// <summary>
        /// Text shown for a checked check box.
        /// </summary>
        internal static string StringYES
        {
            get { return "Yes"; }
        }

        /// <summary>
        /// Text shown for an unchecked check box.
        /// </summary>
        internal static string StringNO
        {
            get { return "No"; }
        }

        /// <summary>
        /// Title of the please-wait dialog box.
        /// </summary>
        internal static string WAIT_DIALOG_BOX_TITLE
        {
            get { return "Please wait"; }
        }
    }
}

// Stand-in for the missing device-architecture library: RENLAVO.SysDev.Properties.Resources, the texts of the system device's messages.
using System.Globalization;

namespace RENLAVO.SysDev.Properties
{
    /// <summary>Texts of the system device's dialogs and notifications (English).</summary>
    public static class Resources
    {
        /// <summary>Culture of the texts (kept for callers; the texts are English).</summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// In this stub each text is a fixed English string and Culture is never read. A Visual
        /// Studio generated Resources class instead looks each string up through its
        /// ResourceManager for the culture set in Culture, so callers there can get translated
        /// texts.
        /// </summary>
        public static string MESSAGE_UPLOAD_CONFIRMATION
        {
            get { return "The configuration of the device will replace the configuration of the project. Do you want to continue?"; }
        }

        public static string MESSAGE_UPLOAD_CONFIRMATION_TITLE
        {
            get { return "Upload from device"; }
        }

        public static string MESSAGE_DOWNLOAD_CONFIRMATION
        {
            get { return "The configuration of the project will replace the configuration of the device. Do you want to continue?"; }
        }

        public static string MESSAGE_DOWNLOAD_CONFIRMATION_TITLE
        {
            get { return "Download to device"; }
        }

        public static string DISCONNECT_REFUSED_DURING_COMMAND_ACTIVE_TITLE
        {
            get { return "Disconnection refused"; }
        }

        public static string DISCONNECT_REFUSED_DURING_COMMAND_ACTIVE_MESSAGE
        {
            get { return "The device is controlled from this application. Release the control before disconnecting."; }
        }

        public static string DISCONNECT_REFUSED_DURING_SCOPE_ACQUISITION_TITLE
        {
            get { return "Disconnection refused"; }
        }

        public static string DISCONNECT_REFUSED_DURING_SCOPE_ACQUISITION_MESSAGE
        {
            get { return "An oscilloscope acquisition is running. Stop the acquisition before disconnecting."; }
        }

        public static string SUPPORTED_ONLY_IN_SYNCHRONIZED
        {
            get { return "This operation is only possible when the project is synchronized with the device."; }
        }

        public static string DTM_IS_OFFLINE
        {
            get { return "This operation is not possible while the application is offline."; }
        }

        public static string MESSAGE_DISCONNECTING
        {
            get { return "Disconnecting..."; }
        }

        public static string MESSAGE_IDENTIFICATION_TITLE
        {
            get { return "Device identification"; }
        }

        public static string MESSAGE_IDENTIFICATION_ERROR
        {
            get { return "The connected device could not be identified."; }
        }

        public static string MESSAGE_TOPOLOGY_IS_NOT_CONSTISTENT
        {
            get { return "The topology of the connected device is not consistent with the topology of the project."; }
        }
    }
}

namespace BelroRa.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelroRa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string CANNOT_WRITE_SYNCHRONIZED {
            get {
                return ResourceManager.GetString("CANNOT_WRITE_SYNCHRONIZED", resourceCulture);
            }
        }
        internal static string CHECKING_DEVICE_STATUS {
            get {
                return ResourceManager.GetString("CHECKING_DEVICE_STATUS", resourceCulture);
            }
        }
        internal static string COULD_NOT_WRITE_PARAMETER {
            get {
                return ResourceManager.GetString("COULD_NOT_WRITE_PARAMETER", resourceCulture);
            }
        }
        internal static string DownloadingParameters {
            get {
                return ResourceManager.GetString("DownloadingParameters", resourceCulture);
            }
        }
        internal static string ERROR_CANNOT_UNLOCK {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_UNLOCK", resourceCulture);
            }
        }
        internal static string ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION {
            get {
                return ResourceManager.GetString("ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION", resourceCulture);
            }
        }
        internal static string ErrorReadingFile {
            get {
                return ResourceManager.GetString("ErrorReadingFile", resourceCulture);
            }
        }
        internal static string ErrorReadingFilePath {
            get {
                return ResourceManager.GetString("ErrorReadingFilePath", resourceCulture);
            }
        }
        internal static string Failed_Area {
            get {
                return ResourceManager.GetString("Failed_Area", resourceCulture);
            }
        }
        internal static string FWC_STMT_CONNECTED_DEVICE_INCONSISTENT {
            get {
                return ResourceManager.GetString("FWC_STMT_CONNECTED_DEVICE_INCONSISTENT", resourceCulture);
            }
        }
        internal static string FWC_STMT_CONNECTED_DRIVE_INCONSISTENT {
            get {
                return ResourceManager.GetString("FWC_STMT_CONNECTED_DRIVE_INCONSISTENT", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_AVOIDANCE_DEVICE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_AVOIDANCE_DEVICE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_AVOIDANCE_LOWER {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_AVOIDANCE_LOWER", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_AVOIDANCE_SUPIRIOR {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_AVOIDANCE_SUPIRIOR", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_DEVICE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_DEVICE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_DRIVE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_DRIVE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_HAZARD_DEVICE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_HAZARD_DEVICE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_HAZARD_DRIVE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_HAZARD_DRIVE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_HAZARD_LOWER {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_HAZARD_LOWER", resourceCulture);
            }
        }
        internal static string FWC_STMT_DOWNLOAD_HAZARD_SUPIRIOR {
            get {
                return ResourceManager.GetString("FWC_STMT_DOWNLOAD_HAZARD_SUPIRIOR", resourceCulture);
            }
        }
        internal static string FWC_STMT_TITLE {
            get {
                return ResourceManager.GetString("FWC_STMT_TITLE", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_AVOIDANCE_DEVICE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_AVOIDANCE_DEVICE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_AVOIDANCE_DRIVE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_AVOIDANCE_DRIVE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_AVOIDANCE_LOWER {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_AVOIDANCE_LOWER", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_AVOIDANCE_SUPIRIOR {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_AVOIDANCE_SUPIRIOR", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_HAZARD_DEVICE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_HAZARD_DEVICE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_HAZARD_DRIVE_INCONST {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_HAZARD_DRIVE_INCONST", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_HAZARD_LOWER {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_HAZARD_LOWER", resourceCulture);
            }
        }
        internal static string FWC_STMT_UPLOAD_HAZARD_SUPIRIOR {
            get {
                return ResourceManager.GetString("FWC_STMT_UPLOAD_HAZARD_SUPIRIOR", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap info {
            get {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string IPMODE_BOOTP {
            get {
                return ResourceManager.GetString("IPMODE_BOOTP", resourceCulture);
            }
        }
        internal static string IPMODE_DHCP {
            get {
                return ResourceManager.GetString("IPMODE_DHCP", resourceCulture);
            }
        }
        internal static string IPMODE_FIXED {
            get {
                return ResourceManager.GetString("IPMODE_FIXED", resourceCulture);
            }
        }
        internal static byte[] MANIFEST {
            get {
                object obj = ResourceManager.GetObject("MANIFEST", resourceCulture);
                return ((byte[])(obj));
            }
        }
        internal static string Message_ConfActive {
            get {
                return ResourceManager.GetString("Message_ConfActive", resourceCulture);
            }
        }
        internal static string Message_Download_Persist_Signature {
            get {
                return ResourceManager.GetString("Message_Download_Persist_Signature", resourceCulture);
            }
        }
        internal static string Message_Download_Warn_Signature_Update_Message {
            get {
                return ResourceManager.GetString("Message_Download_Warn_Signature_Update_Message", resourceCulture);
            }
        }
        internal static string Message_Download_Warn_Signature_Update_Unity_Message {
            get {
                return ResourceManager.GetString("Message_Download_Warn_Signature_Update_Unity_Message", resourceCulture);
            }
        }
        internal static string Message_Downloading_configuration_data {
            get {
                return ResourceManager.GetString("Message_Downloading_configuration_data", resourceCulture);
            }
        }
        internal static string Message_DownloadTitel {
            get {
                return ResourceManager.GetString("Message_DownloadTitel", resourceCulture);
            }
        }
        internal static string Message_Online_compare_in_progress {
            get {
                return ResourceManager.GetString("Message_Online_compare_in_progress", resourceCulture);
            }
        }
        internal static string Message_PresetActive {
            get {
                return ResourceManager.GetString("Message_PresetActive", resourceCulture);
            }
        }
        internal static string MESSAGE_REFRESH_SUCCESSFULL {
            get {
                return ResourceManager.GetString("MESSAGE_REFRESH_SUCCESSFULL", resourceCulture);
            }
        }
        internal static string Message_Refresh_Warn_EqualData {
            get {
                return ResourceManager.GetString("Message_Refresh_Warn_EqualData", resourceCulture);
            }
        }
        internal static string Message_Title_Download_Status {
            get {
                return ResourceManager.GetString("Message_Title_Download_Status", resourceCulture);
            }
        }
        internal static string Message_Title_Refresh_Status {
            get {
                return ResourceManager.GetString("Message_Title_Refresh_Status", resourceCulture);
            }
        }
        internal static string Message_Title_Upload_Status {
            get {
                return ResourceManager.GetString("Message_Title_Upload_Status", resourceCulture);
            }
        }
        internal static string MESSAGE_UPLOAD_SUCCESSFULL {
            get {
                return ResourceManager.GetString("MESSAGE_UPLOAD_SUCCESSFULL", resourceCulture);
            }
        }
        internal static string NoWarning {
            get {
                return ResourceManager.GetString("NoWarning", resourceCulture);
            }
        }
        internal static string PROTECTION {
            get {
                return ResourceManager.GetString("PROTECTION", resourceCulture);
            }
        }
        internal static string REFRESHING_DATA {
            get {
                return ResourceManager.GetString("REFRESHING_DATA", resourceCulture);
            }
        }
        internal static string Stack_Trace {
            get {
                return ResourceManager.GetString("Stack_Trace", resourceCulture);
            }
        }
        internal static string STORE_TO_DEVICE_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("STORE_TO_DEVICE_NOT_ALLOWED", resourceCulture);
            }
        }
        internal static string StoreToDeviceHeader {
            get {
                return ResourceManager.GetString("StoreToDeviceHeader", resourceCulture);
            }
        }
        internal static string StoreToDeviceLockedMessage {
            get {
                return ResourceManager.GetString("StoreToDeviceLockedMessage", resourceCulture);
            }
        }
        internal static string TO_DEVICE {
            get {
                return ResourceManager.GetString("TO_DEVICE", resourceCulture);
            }
        }
        internal static string UPLOADING_CONFIG_DATA {
            get {
                return ResourceManager.GetString("UPLOADING_CONFIG_DATA", resourceCulture);
            }
        }
        internal static string UploadingParameters {
            get {
                return ResourceManager.GetString("UploadingParameters", resourceCulture);
            }
        }
        internal static string UploadParameters {
            get {
                return ResourceManager.GetString("UploadParameters", resourceCulture);
            }
        }
        internal static string WAIT_DIALOG_BOX_TITLE {
            get {
                return ResourceManager.GetString("WAIT_DIALOG_BOX_TITLE", resourceCulture);
            }
        }
        internal static string WarningYes {
            get {
                return ResourceManager.GetString("WarningYes", resourceCulture);
            }
        }
        internal static string WriteProgress {
            get {
                return ResourceManager.GetString("WriteProgress", resourceCulture);
            }
        }
    }
}

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Ids under which the system device's services are registered (the ids the services of
    /// this namespace and of the product namespaces pass to base(...) and look up on the system device).
    /// </summary>
    public static class Services
    {
        /// <summary>Upload from the device (UploadService).</summary>
        public const string Upload = "Upload";

        /// <summary>Download to the device (DownloadService).</summary>
        public const string Download = "Download";

        /// <summary>The asynchronous part of the upload (UploadServiceAsync).</summary>
        public const string UploadServiceAsync = "UploadServiceAsync";

        /// <summary>The product's upload of the whole system.</summary>
        public const string UploadSystem = "UploadSystem";

        /// <summary>Compares the project's reference with the connected device's.</summary>
        public const string CheckPhysicalReference = "CheckPhysicalReference";

        /// <summary>Compares the project's topology with the connected device's.</summary>
        public const string CheckPhysicalTopology = "CheckPhysicalTopology";

        /// <summary>Rewrites the project's topology from the connected device.</summary>
        public const string UpdateTopologyFromPhysical = "UpdateTopologyFromPhysical";

        /// <summary>Usage statistics service (DtmSutService).</summary>
        public const string DtmSutService = "DtmSutService";
    }
}

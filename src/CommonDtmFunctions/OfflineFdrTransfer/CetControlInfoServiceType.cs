namespace CommonDtmFunctions.OfflineFdrTransfer {
    
    /// <summary>
    /// Service type
    /// </summary>
    public enum CetControlInfoServiceType {
        
        /// <remarks/>
        ftp,
        
        /// <remarks/>
        tftp,
    }
}

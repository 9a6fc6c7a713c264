namespace CommonWebApiLibrary.Model.RequestInfo
{
    /// <summary>
    /// Holds the content fields of a registration request: product, serial number, site address and
    /// account. Nothing is validated here, so each field keeps whatever format the caller sets, and
    /// unset fields stay null.
    /// </summary>
    public class RequestContentInfo : IRequestContentInfo
    {
        /// <Summary>
        /// RequestContnet property.
        /// </summary>
        public string RequestContnet
        {
            // This is the only member IRequestContentInfo requires, so code holding the interface
            // sees just this field.
            get;
            set;
        }

        /// <Summary>
        /// PublisherCode property.
        /// </summary>
        public string PublisherCode
        {
            get;
            set;
        }

        /// <Summary>
        /// SerialNumber property.
        /// </summary>
        public string SerialNumber
        {
            get;
            set;
        }

        /// <Summary>
        /// ProductReferencePublisher property.
        /// </summary>
        public string ProductReferencePublisher
        {
            get;
            set;
        }

        /// <Summary>
        /// ProductReference property.
        /// </summary>
        public string ProductReference
        {
            get;
            set;
        }

        /// <Summary>
        /// UsageStatusCode property.
        /// </summary>
        public string UsageStatusCode
        {
            get;
            set;
        }

        /// <Summary>
        /// FirmwareVersion property.
        /// </summary>
        public string FirmwareVersion
        {
            get;
            set;
        }

        /// <Summary>
        /// ManufacturingDate property.
        /// </summary>
        public string ManufacturingDate
        {
            // Kept as a string, so no date parsing or culture rules apply in this class.
            get;
            set;
        }

        /// <Summary>
        /// Description property.
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <Summary>
        /// SiteName property.
        /// </summary>
        public string SiteName
        {
            get;
            set;
        }

        /// <Summary>
        /// SiteStreet property.
        /// </summary>
        public string SiteStreet
        {
            get;
            set;
        }

        /// <Summary>
        /// SiteZipcode property.
        /// </summary>
        public string SiteZipcode
        {
            get;
            set;
        }

        /// <Summary>
        /// SiteCity property.
        /// </summary>
        public string SiteCity
        {
            get;
            set;
        }

        /// <Summary>
        /// SiteStateProvinceCode property.
        /// </summary>
        public string SiteStateProvinceCode
        {
            // Codes are passed through unchanged, with no case or length rule enforced.
            get;
            set;
        }

        /// <Summary>
        /// SiteCountryCode property.
        /// </summary>
        public string SiteCountryCode
        {
            get;
            set;
        }

        /// <Summary>
        /// MarketSegment property.
        /// </summary>
        public string MarketSegment
        {
            get;
            set;
        }

        /// <Summary>
        /// AccountPublisher property.
        /// </summary>
        public string AccountPublisher
        {
            get;
            set;
        }

        /// <Summary>
        /// AccountId property.
        /// </summary>
        public string AccountId
        {
            get;
            set;
        }

        /// <Summary>
        /// UserRole property.
        /// </summary>
        public string UserRole
        {
            get;
            set;
        }

        /// <Summary>
        /// UniqueDigitalId property.
        /// </summary>
        public string UniqueDigitalId
        {
            // Stored as given, with no uniqueness check made here.
            get;
            set;
        }
    }
}

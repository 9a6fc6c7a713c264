namespace CommonWebApiLibrary.Model.RequestInfo
{
    /// <summary>
    /// Holds HTTP header values. RequestType supplies suitable strings for Accept and ContentType.
    /// </summary>
    public class RequestHeaderInfo : IHeaderInfo
    {

        /// <Summary>
        /// Accept property.
        /// </summary>
        public string Accept
        {
            get;
            set;
        }

        /// <Summary>
        /// Authorization property.
        /// </summary>
        public string Authorization
        {
            // The value is stored exactly as given; no scheme prefix is added here.
            get;
            set;
        }   

        /// <Summary>
        /// ContentType property.
        /// </summary>
        public string ContentType
        {
            get;
            set;
        }
    }
}

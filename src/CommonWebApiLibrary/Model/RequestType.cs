namespace CommonWebApiLibrary.Model
{
    /// <summary>
    /// Holds the media type names for Accept and Content-Type values. Only XML, JSON and plain text
    /// are exposed; the other constants stay private.
    /// </summary>
    public static class RequestType
    {
        
        // XML Request type
        private const string applicationXML = "application/xml";

        // Json Request type
        private const string applicationJson = "application/json";

        // JavaScript request type
        private const string applicationJavascript = "application/javascript";

        // XML text request type
        private const string textXML = "text/xml";

        // Plain text request type
        private const string textPlain = "text/plain";

        // HTML request type
        private const string textHtml = "text/html";

        /// <summary>
        /// These are read-only accessors, so callers can read the media type strings but never
        /// change them.
        /// </summary>
        public static string ApplicationXml
        {
            get
            {
                return applicationXML;
            }
        }

        public static string ApplicationJson
        {
            get
            {
                return applicationJson;
            }
        }

        public static string TextPlain
        {
            get
            {
                return textPlain;
            }
        }
    }
}

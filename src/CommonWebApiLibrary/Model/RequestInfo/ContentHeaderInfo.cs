namespace CommonWebApiLibrary.Model.RequestInfo
{
    /// <summary>
    /// Holds header values passed through IHeaderInfo. Every value is a plain string with no
    /// checks, so a value left unset stays null.
    /// </summary>
    public class ContentHeaderInfo : IHeaderInfo
    {
        /// <Summary>
        /// IfwApplicationName property.
        /// </summary>
        public string IfwApplicationName
        {
            get;
            set;
        }

        /// <Summary>
        /// IfwRequestId property.
        /// </summary>
        public string IfwRequestId
        {
            get;
            set;
        }

        /// <Summary>
        /// IfwLanguageCode property.
        /// </summary>
        public string IfwLanguageCode
        {
            get;
            set;
        }

        /// <Summary>
        /// IfwContryCode property.
        /// </summary>
        public string IfwContryCode
        {
            get;
            set;
        }
    }
}

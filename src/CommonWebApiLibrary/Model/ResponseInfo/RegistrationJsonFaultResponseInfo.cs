/*
 * Carries a JSON fault body whose lowercase code and description keys Newtonsoft binds to these
 * two strings, as the attributes name them.
 */
using Newtonsoft.Json;

namespace CommonWebApiLibrary.Model.ResponseInfo
{
    public class RegistrationJsonFaultResponseInfo
    {

        [JsonProperty("code")]
        /// <Summary>
        /// Code property.
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        [JsonProperty("description")]
        /// <Summary>
        /// Description property.
        /// </summary>
        public string Description
        {
            get;
            set;
        }
    }
}

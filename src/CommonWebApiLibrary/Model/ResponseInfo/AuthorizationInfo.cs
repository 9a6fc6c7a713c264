/*
 * Holds a token response that Newtonsoft deserializes from JSON keys access_token and token_type
 * into these two strings.
 */
using Newtonsoft.Json;

namespace CommonWebApiLibrary.Model.ResponseInfo
{
    public class AuthorizationInfo
    {

        /// <summary>
        /// The explicit name matters because the key's underscore is not in the property name.
        /// </summary>
        [JsonProperty("access_token")]
        /// <Summary>
        /// AccessToken property.
        /// </summary>
        public string AccessToken
        {
            get;
            set;
        }

        [JsonProperty("token_type")]
        /// <Summary>
        /// TokenType property.
        /// </summary>
        public string TokenType
        {
            get;
            set;
        }
    }
}

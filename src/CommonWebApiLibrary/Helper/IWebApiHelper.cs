using System.Net;
namespace CommonWebApiLibrary.Helper
{
    /// <summary>
    /// Defines the <see cref="IWebApiHelper" />.
    /// </summary>
    internal interface IWebApiHelper
    {
        #region Property(ies)

        /// <summary>
        /// The status of the last SendRequest, empty until a request is sent.
        /// </summary>
        string ResponseStatus { get; }

        #endregion

        #region Method(s)

        #region Common Method(s)

        /// <summary>
        /// The PrepareRequest.
        /// </summary>
        /// <param name="strUrl">The strUrl<see cref="string"/>.</param>
        void PrepareRequest(string strUrl);

        /// <summary>
        /// The SendRequest.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        string SendRequest();

        /// <summary>
        /// The ProcessResponse.
        /// </summary>
        /// <param name="response">The response<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string ProcessResponse(string response);

        /// <summary>
        /// The ProcessFaultResponse.
        /// </summary>
        /// <param name="response">The response<see cref="WebResponse"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string ProcessFaultResponse(WebResponse response);

        /// <summary>
        /// Implementations may return an empty string when they do not parse content types.
        /// </summary>
        string GetContentType(string headerPart);

        #endregion

        #endregion
    }
}

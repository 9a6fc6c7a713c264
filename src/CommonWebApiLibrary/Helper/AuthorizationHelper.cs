/*
 * Obtains a token with a plain POST. PrepareRequest wraps the URL in a PlainRequestMapper, with no
 * headers or body added here. SendRequest posts it through a PostRequestHandler and stores the
 * handler's status as text, and ProcessResponse parses the returned JSON into a "TokenType
 * AccessToken" string. PrepareRequest must be called before SendRequest, since the mapper field it
 * sets is the only state the other methods read.
 */
using System;
using CommonWebApiLibrary.Model.RequestInfo;
using CommonWebApiLibrary.Model.ResponseInfo;
using CommonWebApiLibrary.RequestHandlers;
using CommonWebApiLibrary.RequestMappers;
using System.Net;

namespace CommonWebApiLibrary.Helper
{
    /// <summary>
    /// Defines the <see cref="AuthorizationHelper" />.
    /// </summary>
    public class AuthorizationHelper : IWebApiHelper
    {
        #region Data Member(s)

        private IRequestMapper request;

        #endregion

        #region Property(ies)

        public string ResponseStatus { get; private set; }

        #endregion

        #region Method(s)

        #region Public Method(s)

        /// <summary>
        /// The PrepareRequest.
        /// </summary>
        public void PrepareRequest(string strUrl)
        {
            // Calling again discards the earlier mapper; the URL alone defines the request.
            this.request = new PlainRequestMapper(strUrl);
        }

        /// <summary>
        /// The ProcessResponse.
        /// </summary>
        /// <param name="response">The response<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string ProcessResponse(string response)
        {
            string strAuthorizationToken = string.Empty;
            // A fresh handler over the same mapper is used here just for parsing and is disposed
            // when the block ends.
            using (IRequestHandler requester = new PostRequestHandler(this.request))
            {
                AuthorizationInfo authorization = requester.ProcessJsonResponse<AuthorizationInfo>(
                    response);
                // A space separates the two parts, e.g. "Bearer" and "xyz" give "Bearer xyz".
                strAuthorizationToken = authorization.TokenType + " " + authorization.AccessToken;
            }

            return strAuthorizationToken;
        }

        /// <summary>
        /// The ProcessFaultResponse.
        /// </summary>
        /// <param name="response">The response<see cref="WebResponse"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string ProcessFaultResponse(WebResponse response)
        {
            return string.Empty;
        }

        /// <summary>
        /// The SendRequest.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        public string SendRequest()
        {
            string strResponse = string.Empty;
            try
            {
                // If no request was prepared, the method returns an empty string without touching
                // ResponseStatus.
                if (this.request != null)
                {
                    using (IRequestHandler requester = new PostRequestHandler(request))
                    {
                        strResponse = requester.SendRequestAsync();
                        // The status is read inside the using block, before the handler is
                        // disposed.
                        this.ResponseStatus = requester.ResponseStatus.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strResponse;
        }

        public string GetContentType(string headerSubString)
        {
            string strContentType = string.Empty;
            return strContentType;
        }

        #endregion
        #endregion
    }
}

/*
 * Obtains an access token with a form-encoded client-credentials POST. PrepareRequest builds an
 * ApigeeTokenRequestMapper with the caller's Authorization value and the body
 * grant_type=client_credentials. SendRequest posts it through an ApigeePostRequestHandler and
 * records the status, and ProcessResponse turns the returned JSON into a header value. The mapper
 * in the request field is the only state the calls share, so PrepareRequest must run first.
 */
using System;
using CommonWebApiLibrary.Model.RequestInfo;
using CommonWebApiLibrary.Model.ResponseInfo;
using CommonWebApiLibrary.RequestHandlers;
using CommonWebApiLibrary.RequestMappers;
using System.Net;
using CommonWebApiLibrary.Model;

namespace CommonWebApiLibrary.Helper
{
    /// <summary>
    /// Desription: Apigee Authorization Token prepration
    /// Prerequisite: Applicable for REST API communications
    /// </summary>
    public class ApigeeAuthorizationHelper
    {
        #region Data Member(s)

        private IRequestMapper request;  

        #endregion

        #region Property(ies)

        public string ResponseStatus { get; private set; }

        #endregion

        #region Method(s)

        #region Public Method(s)

        public void PrepareRequest(string strUrl, string authorizationCode)
        {
            // Each call replaces the previously prepared mapper, so one instance holds only one
            // request at a time.
            this.request = new ApigeeTokenRequestMapper(strUrl);

            // Add Headers info
            IHeaderInfo IHeaderInfo = new RequestHeaderInfo
            {
                Authorization = authorizationCode,
                ContentType = "application/x-www-form-urlencoded"
            };
            this.request.PrepareRequestHeaders(IHeaderInfo);

            // Add Body Info
            this.request.PrepareRequestBody(new RequestContentInfo
            {
                RequestContnet = "grant_type=client_credentials"
            });
        }

        public string ProcessResponse(string response)
        {
            string strAuthorizationToken = string.Empty;
            using (IRequestHandler requester = new ApigeePostRequestHandler(this.request))
            {
                AuthorizationInfo authorization = requester.ProcessJsonResponse<AuthorizationInfo>(response);
                // Joins token type and token with one space, e.g. TokenType "Bearer" and
                // AccessToken "abc" give "Bearer abc", the form of an Authorization header value.
                strAuthorizationToken = authorization.TokenType + " " + authorization.AccessToken;
            }

            return strAuthorizationToken;
        }

        public string ProcessFaultResponse(WebResponse response)
        {
            return string.Empty;
        }

        public string SendRequest()
        {
            string strResponse = string.Empty;
            try
            {
                // Without a prior PrepareRequest nothing is sent, an empty string is returned and
                // ResponseStatus is left unchanged.
                if (this.request != null)
                {
                    // This is a process-wide setting: from here on, every connection the
                    // application opens is limited to TLS 1.1 and 1.2, not only this request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    using (IRequestHandler requester = new ApigeePostRequestHandler(request))
                    {
                        strResponse = requester.SendRequestAsync();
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

/*
 * Holds the URL, headers and body for a token request. PrepareRequestHeaders and
 * PrepareRequestBody copy values from the caller's info objects into the properties a request
 * handler later reads, and no custom headers are produced.
 */
using CommonWebApiLibrary.Model;
using CommonWebApiLibrary.Model.RequestInfo;
using System;
using System.Collections.Generic;

namespace CommonWebApiLibrary.RequestMappers
{
    public class ApigeeTokenRequestMapper : IRequestMapper
    {
        public string Url { get; private set; }
        public IDictionary<string, string> RequestHeaders { get; private set; }
        public IDictionary<string, string> CustomHeaders { get; private set; }
        public string RequestBody { get; private set; }
        public string RequestType { get; private set; }

        public ApigeeTokenRequestMapper(string url)
        {
            Url = url;
            RequestType = Model.RequestType.ApplicationXml;
        }

        public IDictionary<string, string> PrepareCustomHeaders(IHeaderInfo headerInfo)
        {
            return null;
        }

        public void PrepareRequestBody(IRequestContentInfo contentInfo)
        {
            // Any other content type leaves RequestBody null, and the handlers then send no body.
            if (contentInfo is RequestContentInfo)
            {
                this.RequestBody = contentInfo.RequestContnet;
            }
        }

        public IDictionary<string, string> PrepareRequestHeaders(IHeaderInfo headerInfo)
        {
            RequestHeaders = new Dictionary<string, string>();
            // If headerInfo is not a RequestHeaderInfo, the first cast throws, the exception is
            // swallowed, and an empty dictionary is returned. Null values are stored as entries
            // unchanged.
            try
            {
                RequestHeaders.Add("Authorization", ((RequestHeaderInfo)headerInfo).Authorization);
                RequestHeaders.Add("Content-Type", ((RequestHeaderInfo)headerInfo).ContentType);
            }
            catch (Exception )
            {

            }
            return RequestHeaders;
        }
    }
}

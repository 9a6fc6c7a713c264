/*
 * Builds a GET request from an IRequestMapper in its constructor. It copies every entry of
 * RequestHeaders and CustomHeaders onto the HttpWebRequest, and the reply is then fetched through
 * the base class's SendRequestAsync.
 */
using System;
using System.Net;
using CommonWebApiLibrary.RequestMappers;

namespace CommonWebApiLibrary.RequestHandlers
{
    public class GetRequester : RequestHandler
    {
        public GetRequester(IRequestMapper request)
        {
            PrepareRequest(request);

        }


        override internal void PrepareRequest(IRequestMapper request)
        {
            base.PrepareRequest(request);
            if (Request != null)
            {
                Request.Method = "GET";
            }

            if (request.RequestHeaders != null)
            {
                // Accept and Content-Type are matched without regard to case and routed to their
                // properties, because WebHeaderCollection throws ArgumentException when these
                // restricted headers are added by name.
                foreach (var requestHeader in request.RequestHeaders)
                {
                    var httpRequest = Request as HttpWebRequest;
                    if (httpRequest != null && string.Equals(requestHeader.Key, "Accept", StringComparison.OrdinalIgnoreCase))
                    {
                        httpRequest.Accept = requestHeader.Value;
                    }
                    else if (string.Equals(requestHeader.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        Request.ContentType = requestHeader.Value;
                    }
                    else
                    {
                        Request.Headers.Add(requestHeader.Key, requestHeader.Value);
                    }
                }
            }

            if (request.CustomHeaders != null)
            {
                foreach (var requestHeader in request.CustomHeaders)
                {
                    // A name that appears in both dictionaries is added twice, and
                    // WebHeaderCollection joins the two values instead of keeping only the last
                    // one.
                    Request.Headers.Add(requestHeader.Key, requestHeader.Value);
                }
            }
        }
    }
}

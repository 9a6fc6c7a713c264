/*
 * Base for the HTTP handlers. A derived constructor calls PrepareRequest, which creates the
 * HttpWebRequest from the mapper's Url. SendRequestAsync then performs the call and records the
 * status, and the Process methods turn the reply text into results. The base Process methods
 * return their input or default(T), leaving parsing to derived classes.
 */
using CommonWebApiLibrary.RequestMappers;
using System;
using System.IO;
using System.Net;

namespace CommonWebApiLibrary.RequestHandlers
{
    public abstract class RequestHandler : IRequestHandler, IDisposable
    {
        public HttpWebRequest Request { get; internal set; }

        public HttpStatusCode ResponseStatus { get; private set; }

        public RequestHandler()
        {
        }

        internal virtual void PrepareRequest(IRequestMapper request)
        {
            // WebRequest.Create throws for a null or malformed Url. For a scheme that is not
            // served by HttpWebRequest, the as-cast leaves Request null.
            this.Request = WebRequest.Create(request.Url) as HttpWebRequest;
            if(Request != null)
            {
                // Timeout is in milliseconds, so 10000 allows ten seconds for GetResponse and
                // GetRequestStream.
                Request.Timeout = 10000;
            }
        }

        public virtual string ProcessResponse(string webResponse)
        {
            return webResponse;
        }
        #region IRequestHandler 
        public virtual string SendRequestAsync()
        {
            string response = String.Empty;
            // GetResponse blocks until the reply arrives and throws WebException for error
            // statuses. ResponseStatus is therefore updated only for replies it actually returns.
            using (HttpWebResponse webResponse = Request.GetResponse() as HttpWebResponse)
            {
                if (webResponse != null)
                {
                    ResponseStatus = webResponse.StatusCode;
                    using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        response = reader.ReadToEnd();
                    }
                }
            }

            return response;
        }

        public virtual T ProcessJsonResponse<T>(string strResponse)
        {
            return default(T);
        }

        public virtual T ProcessXMLResponse<T>(string strResponse)
        {
            return default(T);
        }

        #endregion

        public void Dispose()
        {
            
        }
    }
}

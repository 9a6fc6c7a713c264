/*
 * Sends a POST request built from an IRequestMapper and converts the reply text into objects. The
 * constructor runs PrepareRequest, which copies Accept, Authorization and Content-Type from
 * RequestHeaders, then every CustomHeaders entry, then the UTF-8 body. The mapper must therefore
 * be fully prepared before construction. Afterwards the request is ready for the base
 * SendRequestAsync. XML replies may get a fault-namespace rewrite before XmlSerializer reads them,
 * and JSON replies go to Json.NET.
 */
using CommonWebApiLibrary.RequestMappers;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CommonWebApiLibrary.RequestHandlers
{
    public class PostRequestHandler : RequestHandler, IDisposable
    {

        public PostRequestHandler(IRequestMapper request)
        {
            PrepareRequest(request);
        }


        override internal void PrepareRequest(IRequestMapper request)
        {
            try
            {
                base.PrepareRequest(request);

                if (Request != null)
                {
                    Request.Method = "POST";
                }

                if (request.RequestHeaders != null)
                {
                    // Only these three keys are read, and any other entries in RequestHeaders are
                    // ignored. Accept and Content-Type go through properties because setting them
                    // by name on the header collection throws for these restricted headers.
                    if (request.RequestHeaders.ContainsKey("Accept"))
                    {
                        Request.Accept = request.RequestHeaders["Accept"];
                    }
                    if (request.RequestHeaders.ContainsKey("Authorization"))
                    {
                        Request.Headers["Authorization"] = request.RequestHeaders["Authorization"];
                    }
                    if (request.RequestHeaders.ContainsKey("Content-Type"))
                    {
                        Request.ContentType = request.RequestHeaders["Content-Type"];
                    }
                }

                if (request.CustomHeaders != null)
                {
                    foreach (var customHeader in request.CustomHeaders)
                    {
                        // The indexer replaces any existing value. The last entry for a name
                        // therefore wins, and a custom Authorization entry overrides the one set
                        // above.
                        Request.Headers[customHeader.Key] = customHeader.Value;
                    }
                }

                // All headers are set before GetRequestStream, since HttpWebRequest refuses header
                // changes after the stream is opened. A null or empty body sends no content and
                // sets no ContentLength.
                if (!String.IsNullOrEmpty(request.RequestBody))
                {
                    // The body is encoded as UTF-8; the length written is its byte count.
                    byte[] RequestBodyBytes = Encoding.UTF8.GetBytes(request.RequestBody);
                    // For example, a body of "é" gives a ContentLength of 2, although it is only
                    // one character.
                    Request.ContentLength = RequestBodyBytes.Length;

                    Stream RequestStream = Request.GetRequestStream();
                    RequestStream.Write(RequestBodyBytes, 0, RequestBodyBytes.Length);

                    // Closing the stream completes the body. The reply is fetched later, when
                    // SendRequestAsync calls GetResponse.
                    RequestStream.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public override T ProcessXMLResponse<T>(string strResponse)
        {
            base.ProcessXMLResponse<T>(strResponse);
            T responseObject = default(T);
            string updatedXml = String.Empty;
            // Fault replies that lack the Fault/v1 namespace get it added by plain text replacement,
            // which also prefixes matching substrings in element content.
            if (!strResponse.Contains("http://www.zallanex-electric.com/ifw/common/message/Fault/v1")
                && strResponse.Contains("<fault>"))
            {
                // For example, <fault><code>E1</code></fault> becomes <v11:fault
                // xmlns:v11="…Fault/v1"><v11:code>E1</v11:code></v11:fault>. A reply that already
                // contains the URI, or has no bare <fault> tag, passes through unchanged.
                updatedXml = strResponse.Replace("<fault>", "<fault xmlns:v11=\"http://www.zallanex-electric.com/ifw/common/message/Fault/v1\">")
                    .Replace("fault", "v11:fault")
                    .Replace("code", "v11:code")
                    .Replace("description", "v11:description");
            }
            else
            {
                updatedXml = strResponse;
            }
                // A DTD causes an XmlException and no external resources are resolved. The XML
                // root must match T's root name and namespace, or Deserialize throws
                // InvalidOperationException.
                using (TextReader reader = new StringReader(updatedXml))
                using (XmlReader xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    XmlSerializer objDeserializer = new XmlSerializer(typeof(T));
                    responseObject = (T)objDeserializer.Deserialize(xmlReader);
                }
            return responseObject;
        }

        public override T ProcessJsonResponse<T>(string strResponse)
        {
            base.ProcessXMLResponse<T>(strResponse);
            return JsonConvert.DeserializeObject<T>(strResponse);
        }
    }
}

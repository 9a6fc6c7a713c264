/*
 * Sends a POST request built from an IRequestMapper and turns the reply text into typed objects.
 * The constructor runs PrepareRequest at once, so the mapper's RequestHeaders and RequestBody have
 * to be filled before construction. PrepareRequest also writes the body, which leaves the request
 * ready for the base SendRequestAsync. The mapper's CustomHeaders are never read. XML replies may
 * get a namespace rewrite for bare fault elements before XmlSerializer reads them, and JSON
 * replies go straight to Json.NET.
 */
using CommonWebApiLibrary.RequestMappers;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CommonWebApiLibrary.RequestHandlers
{
    public class ApigeePostRequestHandler : RequestHandler, IDisposable
    {
        public ApigeePostRequestHandler(IRequestMapper request)
        {
            PrepareRequest(request);
        }


        override internal void PrepareRequest(IRequestMapper requestMapper)
        {
            try
            {
                base.PrepareRequest(requestMapper);

                if (Request != null)
                {
                    Request.Method = "POST";
                }

                if (requestMapper.RequestHeaders != null)
                {

                    // Only Authorization and Content-Type are taken from RequestHeaders.
                    // WebHeaderCollection matches names without regard to case, so the lowercase
                    // key sets the same Authorization header.
                    if (requestMapper.RequestHeaders.ContainsKey("Authorization"))
                    {
                        Request.Headers["authorization"] = requestMapper.RequestHeaders["Authorization"];
                    }
                    if (requestMapper.RequestHeaders.ContainsKey("Content-Type"))
                    {
                        Request.ContentType = requestMapper.RequestHeaders["Content-Type"];
                    }
                }

                if (!String.IsNullOrEmpty(requestMapper.RequestBody))
                {
                    // Headers and ContentLength are set before GetRequestStream because
                    // HttpWebRequest refuses header changes once the stream is open. ASCII uses
                    // one byte per character, so a 12-character body gives a ContentLength of 12.
                    byte[] RequestBodyBytes = new ASCIIEncoding().GetBytes(requestMapper.RequestBody);
                    Request.ContentLength = RequestBodyBytes.Length;

                    Stream RequestStream = Request.GetRequestStream();
                    RequestStream.Write(RequestBodyBytes, 0, RequestBodyBytes.Length);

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
            // The base call returns default(T), and its result is discarded.
            base.ProcessXMLResponse<T>(strResponse);
            T responseObject = default(T);
            string updatedXml = String.Empty;
            // The text is rewritten only when a literal <fault> tag is present and the Fault/v1
            // URI is absent. For example, <fault><code>E1</code></fault> becomes <v11:fault
            // xmlns:v11="…Fault/v1"><v11:code>E1</v11:code></v11:fault>. The URI contains no
            // lowercase fault, code or description, so the later replacements leave it intact.
            if (!strResponse.Contains("http://www.zallanex-electric.com/ifw/common/message/Fault/v1") && strResponse.Contains("<fault>"))
            {
                updatedXml = strResponse.Replace("<fault>", "<fault xmlns:v11=\"http://www.zallanex-electric.com/ifw/common/message/Fault/v1\">")
                    .Replace("fault", "v11:fault")
                    .Replace("code", "v11:code")
                    .Replace("description", "v11:description");
            }
            else
            {
                updatedXml = strResponse;
            }
            // A DTD in the reply causes an XmlException, and no external resources are resolved
            // while reading.
            using (TextReader reader = new StringReader(updatedXml))
            using (XmlReader xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
            {
                // The XML root has to match T's root name and namespace, or Deserialize throws
                // InvalidOperationException.
                XmlSerializer objDeserializer = new XmlSerializer(typeof(T));
                responseObject = (T)objDeserializer.Deserialize(xmlReader);
            }
            return responseObject;
        }

        public override T ProcessJsonResponse<T>(string strResponse)
        {
            base.ProcessJsonResponse<T>(strResponse);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(strResponse);
        }
    }
}

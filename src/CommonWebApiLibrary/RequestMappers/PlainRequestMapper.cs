/*
 * Carries only a URL and a plain-text request type. Every Prepare method does nothing or returns
 * null, so RequestHeaders, CustomHeaders and RequestBody stay null.
 */
using CommonWebApiLibrary.Model;
using CommonWebApiLibrary.Model.RequestInfo;
using System.Collections.Generic;

namespace CommonWebApiLibrary.RequestMappers
{
    public class PlainRequestMapper : IRequestMapper
    {

        public string Url { get; private set; }
        public IDictionary<string, string> RequestHeaders { get; private set; }
        public IDictionary<string, string> CustomHeaders { get; private set; }

        public string RequestBody { get; private set; }

        public string RequestType { get; private set; }

        public PlainRequestMapper(string url)
        {
            Url = url;
            RequestType = Model.RequestType.TextPlain;
        }


        public IDictionary<string, string> PrepareCustomHeaders(IHeaderInfo headerInfo)
        {
            return null;
        }

        public void  PrepareRequestBody(IRequestContentInfo contentInfo)
        {
           
        }

        /// <summary>
        /// With both header dictionaries null, handlers skip header copying entirely, and the GET
        /// handler then sends just the URL with default headers.
        /// </summary>
        public IDictionary<string, string> PrepareRequestHeaders(IHeaderInfo headerInfo)
        {
            return null;
        }
    }
}

/*
 * Describes a request's URL, headers, body and content type. The Prepare methods fill these
 * properties and handler constructors read them, so the Prepare calls must happen before a handler
 * is built.
 */
using CommonWebApiLibrary.Model.RequestInfo;
using System.Collections.Generic;

namespace CommonWebApiLibrary.RequestMappers
{
    public interface IRequestMapper
    {
        string Url { get; }
        IDictionary<string, string> RequestHeaders { get; }
        IDictionary<string, string> CustomHeaders { get; }
        string RequestBody { get; }
        string RequestType { get; }

        IDictionary<string, string> PrepareRequestHeaders(IHeaderInfo headerInfo);
        IDictionary<string, string> PrepareCustomHeaders(IHeaderInfo headerInfo);
        void PrepareRequestBody(IRequestContentInfo contentInfo);
    }
}

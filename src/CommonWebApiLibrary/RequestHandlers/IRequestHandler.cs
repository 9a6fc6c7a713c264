/*
 * Contract for sending one prepared HTTP request, reading its status, and turning the reply text
 * into a string or a typed object.
 */
using System;
using System.Net;

namespace CommonWebApiLibrary.RequestHandlers
{
    public interface IRequestHandler: IDisposable
    {
        string SendRequestAsync();
        string ProcessResponse(string strResponse);
        T ProcessJsonResponse<T>(string strResponse);
        T ProcessXMLResponse<T>(string strResponse);
        HttpStatusCode ResponseStatus { get; }
    }
}

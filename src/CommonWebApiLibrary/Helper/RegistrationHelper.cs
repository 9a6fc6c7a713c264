/*
 * Registers a device with a web service by posting an XML document built from an ApmInfoModel,
 * then reads back the result or a coded fault. The constructor stores the access token and model.
 * PrepareRequest then fills an XmlRequestMapper with XML headers, custom request headers and a
 * body drawn from the model's device and integrator details. SendRequest posts it and keeps the
 * PostRequestHandler in a field, which ProcessResponse later reuses to parse the reply, so the
 * calls must run in that order. ProcessFaultResponse reads an error response as XML or JSON,
 * chosen by its content type, and returns code and description joined by "§".
 */
using CommonDtmShared.PanelBuilder;
using CommonWebApiLibrary.Model;
using CommonWebApiLibrary.Model.RequestInfo;
using CommonWebApiLibrary.Model.ResponseInfo;
using CommonWebApiLibrary.RequestHandlers;
using CommonWebApiLibrary.RequestMappers;
using System;
using System.IO;
using System.Net;

namespace CommonWebApiLibrary.Helper
{
    /// <summary>
    /// Defines the <see cref="RegistrationHelper" />.
    /// </summary>
    public class RegistrationHelper : IWebApiHelper
    {
        #region Data Members

        /// <summary>
        /// Source of every device and site value in the request body; it is read only in
        /// PrepareRequest.
        /// </summary>
        private ApmInfoModel apmModel;
        private IRequestMapper request;
        /// <summary>
        /// Set by SendRequest and left undisposed so that ProcessResponse can parse with the same
        /// handler; it stays null until SendRequest has run.
        /// </summary>
        private IRequestHandler requester;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the AccessToken.
        /// </summary>
        public string AccessToken { get; private set; }
        /// <summary>
        /// Holds the numeric HTTP status as text, e.g. "200", once SendRequest has run.
        /// </summary>
        public string ResponseStatus { get; private set; }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationHelper"/> class.
        /// </summary>
        /// <param name="accessToken">The accessToken<see cref="string"/>.</param>
        public RegistrationHelper(string accessToken, ApmInfoModel model)
        {
            // Sent unchanged as the Authorization header, so any scheme prefix must already be
            // part of it.
            AccessToken = accessToken;
            this.apmModel = model;
        }

        #endregion

        #region Method(s)

        #region Public Method(s)

        /// <summary>
        /// The PrepareRequest.
        /// </summary>
        /// <param name="strUrl">The strUrl<see cref="string"/>.</param>
        public void PrepareRequest(string strUrl)
        {
            try
            {
                // A new mapper is created on each call, so calling PrepareRequest again replaces
                // all headers and the body built earlier.
                this.request = new XmlRequestMapper(strUrl);

                // Add Headers info
                IHeaderInfo IHeaderInfo = new RequestHeaderInfo
                {
                    Accept = RequestType.ApplicationXml,
                    Authorization = this.AccessToken,
                    ContentType = RequestType.ApplicationXml
                };
                this.request.PrepareRequestHeaders(IHeaderInfo);

                // The request id is a new GUID each time PrepareRequest runs, so every prepared
                // request carries its own id; the other custom header values are fixed.
                IHeaderInfo contentHeaderInfo = new ContentHeaderInfo
                {
                    IfwApplicationName = "DriveDTMs",
                    IfwRequestId = Guid.NewGuid().ToString(),
                    IfwContryCode = "FR",
                    IfwLanguageCode = "EN"

                };
                this.request.PrepareCustomHeaders(contentHeaderInfo);

                // Add Body Info
                this.request.PrepareRequestBody(new RequestContentInfo
                {
                    PublisherCode = "SoMove",
                    SerialNumber = this.apmModel.RegistrationInfo.DeviceInfo.SerialNo,
                    ProductReferencePublisher = "OPS",
                    ProductReference = this.apmModel.RegistrationInfo.DeviceInfo.Reference,
                    UsageStatusCode = "IN_USE",
                    FirmwareVersion = this.apmModel.RegistrationInfo.DeviceInfo.FirmwareVersion,
                    ManufacturingDate = this.apmModel.RegistrationInfo.DeviceInfo.ManufacturedDate,
                    Description = this.apmModel.RegistrationInfo.DeviceInfo.Description,
                    UniqueDigitalId = this.apmModel.RegistrationInfo.UniqueDigitalId,
                    SiteName = this.apmModel.RegistrationInfo.OemIntegratorInfo.CustomerName,
                    SiteStreet = this.apmModel.RegistrationInfo.OemIntegratorInfo.Adress,
                    SiteZipcode = this.apmModel.RegistrationInfo.OemIntegratorInfo.ZipCode,
                    SiteCity = this.apmModel.RegistrationInfo.OemIntegratorInfo.City,
                    SiteStateProvinceCode = this.apmModel.RegistrationInfo.OemIntegratorInfo.State,
                    SiteCountryCode = this.apmModel.RegistrationInfo.OemIntegratorInfo.Country,
                    AccountPublisher = "UIMS",
                    AccountId = this.apmModel.RegistrationInfo.OemIntegratorInfo.UId,
                    UserRole = "ROLE_8"
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The ProcessResponse.
        /// </summary>
        /// <param name="response">The response<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string ProcessResponse(string response)
        {
            string strSerialNumber = string.Empty;
            // Relies on the handler stored by SendRequest; if this is called first, this.requester
            // is null and the call throws a NullReferenceException.
            strSerialNumber = this.requester.ProcessResponse(response);
            return strSerialNumber;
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
                if (this.request != null)
                {
                    // Kept in a field rather than a using block, because ProcessResponse needs
                    // this handler after the method returns.
                    this.requester = new PostRequestHandler(request);
                    strResponse = this.requester.SendRequestAsync();
                    // Enum.Parse accepts a HttpStatusCode name or a number, so a status of "OK"
                    // becomes 200 and is stored as "200". A non-numeric string that names no
                    // member throws, and the catch rethrows it.
                    this.ResponseStatus = string.Format("{0}", ((int)Enum.Parse(typeof(HttpStatusCode), this.requester.ResponseStatus.ToString())));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strResponse;
        }

        /// <summary>
        /// The ProcessFaultResponse.
        /// </summary>
        /// <param name="response">The response<see cref="WebResponse"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string ProcessFaultResponse(WebResponse response)
        {
            string strResponse = string.Empty;
            // The check uses Contains, so a content type with extra parameters after the XML type
            // still matches; any other content type returns an empty string.
            if (response.ContentType.Contains(RequestType.ApplicationXml))
            {
                strResponse = this.ProcessXmlFaultResponse(response);
            }
            else if (response.ContentType.Contains(RequestType.ApplicationJson))
            {
                strResponse = this.ProcessJsonFaultResponse(response);
            }

            return strResponse;
        }

        /// <summary>
        /// The ProcessJsonFaultResponse.
        /// </summary>
        /// <param name="response">The response<see cref="WebResponse"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string ProcessJsonFaultResponse(WebResponse response)
        {
            string strResponse = string.Empty;
            using (IRequestHandler requester = new PostRequestHandler(this.request))
            {
                // The whole error body is read as one string before parsing.
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    RegistrationJsonFaultResponseInfo jsonFaultResponses = requester.ProcessJsonResponse<RegistrationJsonFaultResponseInfo>(reader.ReadToEnd());
                    if (jsonFaultResponses != null)
                    {
                        // E.g. Code "400" and Description "Bad serial" give "400§Bad serial"; a
                        // null parse result leaves the empty string.
                        strResponse = jsonFaultResponses.Code + "§" + jsonFaultResponses.Description;
                    }
                }
            }

            return strResponse;
        }

        /// <summary>
        /// The ProcessXmlFaultResponse.
        /// </summary>
        /// <param name="response">The response<see cref="WebResponse"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string ProcessXmlFaultResponse(WebResponse response)
        {
            string strResponse = string.Empty;
            using (IRequestHandler requester = new PostRequestHandler(this.request))
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // Same flow as the JSON branch, but the body is parsed as XML into
                    // RegistrationXmlFaultResponseInfo.
                    RegistrationXmlFaultResponseInfo xmlFaultResponses = requester.ProcessXMLResponse<RegistrationXmlFaultResponseInfo>(reader.ReadToEnd());
                    if (xmlFaultResponses != null)
                    {
                        strResponse = xmlFaultResponses.Code + "§" + xmlFaultResponses.Description;
                    }
                }
            }

            return strResponse;
        }

        /// <summary>
        /// The GetContentType.
        /// </summary>
        /// <param name="headerSubString">The headerSubString<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetContentType(string headerSubString)
        {
            string strContentType = string.Empty;
            // Keeps the part before the first ';', e.g. "application/xml; charset=utf-8" gives
            // "application/xml". A value with no ';' comes back whole, and a null argument throws.
            string[] strPart = headerSubString.Split(new char[] { ';' });
            if (strPart != null && strPart.Length != 0)
            {
                strContentType = strPart[0];
            }

            return strContentType;
        }

        #endregion
        #endregion
    }
}

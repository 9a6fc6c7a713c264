using System;
using System.Net;
using System.Text;
using CommonDtmShared.PanelBuilder;
using CommonWebApiLibrary.Helper;
using WebApiServer;

namespace Tests.WebApi
{
    /// <summary>The calls a client of the library makes, shared by the Web API tests.</summary>
    internal static class WebApiCalls
    {
        /// <summary>
        /// The sign-in service stand-in with one known client ("dtm"). The library never closes
        /// its responses (RequestHandler.Dispose is empty) and the gateway helper opens one more
        /// request in ProcessResponse; Mono keeps each such connection busy, so the per-host limit
        /// (2) is raised here as a host application does in its configuration.
        /// </summary>
        public static SignInService StartService()
        {
            ServicePointManager.DefaultConnectionLimit = Math.Max(ServicePointManager.DefaultConnectionLimit, 32);
            var service = new SignInService();
            service.AddClient("dtm", "s3cret");
            return service;
        }

        /// <summary>A token from the gateway token helper, client credentials in a Basic header.</summary>
        public static string GatewayToken(SignInService service, string clientId, string secret)
        {
            var gateway = new ApigeeAuthorizationHelper();
            gateway.PrepareRequest(service.TokenUrl, "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(clientId + ":" + secret)));
            return gateway.ProcessResponse(gateway.SendRequest());
        }

        /// <summary>A drive as the registration panel fills its model.</summary>
        public static ApmInfoModel Drive(string serial, string reference, string firmware)
        {
            var model = new ApmInfoModel();
            model.RegistrationInfo.DeviceInfo.SerialNo = serial;
            model.RegistrationInfo.DeviceInfo.Reference = reference;
            model.RegistrationInfo.DeviceInfo.FirmwareVersion = firmware;
            model.RegistrationInfo.OemIntegratorInfo.CustomerName = "Test site";
            model.RegistrationInfo.OemIntegratorInfo.Country = "FR";
            model.RegistrationInfo.OemIntegratorInfo.UId = "user-1";
            return model;
        }

        /// <summary>Sends the prepared registration; a refusal is read back through the helper's fault reader.</summary>
        public static string SendOrReadFault(RegistrationHelper helper)
        {
            try
            {
                return helper.SendRequest();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return helper.ProcessFaultResponse(ex.Response);
            }
        }
    }
}

/*
 * Tests the successful path of both jobs: getting a bearer token through the plain and gateway
 * helpers, and registering a drive with such a token. Each helper is prepared with a service URL
 * and sent, and its raw answer is passed to ProcessResponse.
 */
using System;
using System.Xml.Linq;
using CommonWebApiLibrary.Helper;
using WebApiServer;
using Xunit;

namespace Tests.WebApi
{
    /// <summary>The two jobs of the Web API client library, run against the sign-in service stand-in.</summary>
    public class WebApiJobTests : IDisposable
    {
        private readonly SignInService service = WebApiCalls.StartService();

        public void Dispose() { service.Dispose(); }

        [Fact]
        public void AccessToken_PlainAndGatewayHelpers_GiveBearerTokens()
        {
            var plain = new AuthorizationHelper();
            plain.PrepareRequest(service.TokenUrl + "?grant_type=client_credentials&client_id=dtm&client_secret=s3cret");
            // ProcessResponse turns the raw answer from SendRequest into the Bearer-prefixed token
            // string.
            string plainToken = plain.ProcessResponse(plain.SendRequest());
            string gatewayToken = WebApiCalls.GatewayToken(service, "dtm", "s3cret");

            Assert.Equal("OK", plain.ResponseStatus);
            // A valid token is Bearer followed by 64 lowercase hex characters.
            Assert.Matches("^Bearer [0-9a-f]{64}$", plainToken);
            Assert.Matches("^Bearer [0-9a-f]{64}$", gatewayToken);
            // Two separate requests for the same client must yield different tokens.
            Assert.NotEqual(plainToken, gatewayToken);
        }

        [Fact]
        public void RegisterDevice_CarriesSerialReferenceFirmware_AnswerEchoesThem()
        {
            var helper = new RegistrationHelper(WebApiCalls.GatewayToken(service, "dtm", "s3cret"), WebApiCalls.Drive("SN-4711", "REF-22", "V2.1IE05"));
            helper.PrepareRequest(service.RegistrationUrl);
            XElement answer = XElement.Parse(helper.ProcessResponse(helper.SendRequest()));

            // The registration helper records a numeric status, while the token helper records OK.
            Assert.Equal("200", helper.ResponseStatus);
            Assert.Equal(new[] { "SN-4711", "REF-22", "V2.1IE05", "REGISTERED" },
                new[] { (string)answer.Element("serialNumber"), (string)answer.Element("productReference"), (string)answer.Element("firmwareVersion"), (string)answer.Element("status") });
        }
    }
}

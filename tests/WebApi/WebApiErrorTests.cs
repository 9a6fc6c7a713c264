/*
 * Tests the failure paths of the token and registration helpers against a locally started sign-in
 * service. Each test prepares a helper with a service URL and then sends a request or parses an
 * answer. It asserts the resulting exception, HTTP status or fault string.
 */
using System;
using System.Diagnostics;
using System.Net;
using CommonWebApiLibrary.Helper;
using Newtonsoft.Json;
using WebApiServer;
using Xunit;

namespace Tests.WebApi
{
    /// <summary>The refusals, faults and failures the Web API jobs rest on.</summary>
    public class WebApiErrorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own running service,
        /// which Dispose then stops.
        /// </summary>
        private readonly SignInService service = WebApiCalls.StartService();

        public void Dispose() { service.Dispose(); }

        [Fact]
        public void Token_WrongSecret_RefusedWith401ByBothHelpers()
        {
            var plain = new AuthorizationHelper();
            plain.PrepareRequest(service.TokenUrl + "?grant_type=client_credentials&client_id=dtm&client_secret=wrong");
            WebException plainError = Assert.Throws<WebException>(() => plain.SendRequest());
            WebException gatewayError = Assert.Throws<WebException>(() => WebApiCalls.GatewayToken(service, "dtm", "wrong"));

            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)plainError.Response).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)gatewayError.Response).StatusCode);
            // A refused send leaves ResponseStatus unset, whereas a successful token request sets
            // it to OK.
            Assert.Null(plain.ResponseStatus);
        }

        [Theory]
        [InlineData("Bearer unknown", "SN-1", 1, "INVALID_TOKEN§The bearer token is unknown or has expired.")]
        public void Registration_Refused_XmlFaultReadAsCodeAndDescription(string token, string serial, int sends, string expected)
        {
            // A null token would make the test fetch a valid gateway token first; the inline case
            // supplies an unknown token instead.
            var helper = new RegistrationHelper(token ?? WebApiCalls.GatewayToken(service, "dtm", "s3cret"), WebApiCalls.Drive(serial, "REF-22", "V2.1IE05"));
            string answer = null;
            // PrepareRequest is called again before every send, and only the last answer is
            // checked.
            for (int i = 0; i < sends; i++)
            {
                helper.PrepareRequest(service.RegistrationUrl);
                answer = WebApiCalls.SendOrReadFault(helper);
            }

            Assert.Equal(expected, answer);
        }

        [Theory]
        [InlineData("<html>gateway error</html>", typeof(JsonReaderException))]
        [InlineData("", typeof(NullReferenceException))]
        public void TokenAnswer_Malformed_Throws(string answer, Type error)
        {
            var plain = new AuthorizationHelper();
            plain.PrepareRequest(service.TokenUrl);

            Assert.Throws(error, () => plain.ProcessResponse(answer));
        }

        [Fact]
        public void Registration_SlowService_TimesOutAfterTenSeconds()
        {
            var helper = new RegistrationHelper(WebApiCalls.GatewayToken(service, "dtm", "s3cret"), WebApiCalls.Drive("SN-3", "REF-22", "V2.1IE05"));
            helper.PrepareRequest(service.RegistrationUrl);
            // The delay is set after preparing but before sending, so only the send waits on it.
            service.AnswerDelay = TimeSpan.FromSeconds(15);

            var clock = Stopwatch.StartNew();
            WebException error = Assert.Throws<WebException>(() => helper.SendRequest());

            Assert.Equal(WebExceptionStatus.Timeout, error.Status);
            // The bounds show the send gives up near ten seconds, well before the fifteen-second
            // delay ends.
            Assert.InRange(clock.Elapsed.TotalSeconds, 9.5, 14.0);
        }
    }
}

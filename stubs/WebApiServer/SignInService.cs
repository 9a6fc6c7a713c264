// Stand-in for the remote sign-in service (client-credentials token and device-registration web API) that CommonWebApiLibrary's helpers and request handlers call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;

namespace WebApiServer
{
    /// <summary>
    /// A small HTTP sign-in service on 127.0.0.1 at a free port. It issues bearer tokens to the
    /// clients it knows (client credentials in a Basic Authorization header, or client_id and
    /// client_secret as query or form parameters) and registers devices from a
    /// fulfillAssetRegistration XML message sent with one of its tokens. Answers are built from
    /// what each request carries; refusals come back as faults (XML or JSON after the Accept
    /// header) with a code and a description.
    /// </summary>
    public class SignInService : IDisposable
    {
        public const string TokenPath = "/oauth/token";
        public const string RegistrationPath = "/assets/registration";

        private readonly TcpListener listener;
        private readonly Thread loop;
        private readonly object sync = new object();
        private readonly Dictionary<string, string> clients = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly Dictionary<string, DateTime> tokens = new Dictionary<string, DateTime>(StringComparer.Ordinal);
        private readonly List<RegisteredAsset> assets = new List<RegisteredAsset>();
        private volatile bool stopping;

        /// <summary>
        /// Starts listening on 127.0.0.1 at a port the system gives free.
        /// </summary>
        public SignInService()
        {
            TokenLifetime = TimeSpan.FromHours(1);
            AnswerDelay = TimeSpan.Zero;
            // Unlike the remote service it stands in for, this one is reachable only from the
            // local machine, at a port the system chooses on each start, so callers must take
            // BaseAddress, TokenUrl or RegistrationUrl from the instance rather than use a fixed
            // address.
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseAddress = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;

            loop = new Thread(Listen) { IsBackground = true, Name = "SignInService" };
            loop.Start();
        }

        /// <summary>
        /// "http://127.0.0.1:port", without a trailing slash.
        /// </summary>
        public string BaseAddress { get; private set; }

        public string TokenUrl
        {
            get { return BaseAddress + TokenPath; }
        }

        public string RegistrationUrl
        {
            get { return BaseAddress + RegistrationPath; }
        }

        /// <summary>
        /// How long an issued token stays valid.
        /// </summary>
        public TimeSpan TokenLifetime { get; set; }

        /// <summary>
        /// How long the service waits before it answers a request (a slow service).
        /// </summary>
        public TimeSpan AnswerDelay { get; set; }

        /// <summary>
        /// Makes a client known to the service: its credentials then get tokens.
        /// </summary>
        public void AddClient(string clientId, string clientSecret)
        {
            lock (sync)
            {
                clients[clientId] = clientSecret;
            }
        }

        public void Dispose()
        {
            stopping = true;
            listener.Stop();
            loop.Join(2000);
        }

        private void Listen()
        {
            while (!stopping)
            {
                TcpClient connection;
                try
                {
                    connection = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // The listener was stopped: nothing more to serve.
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Serve((TcpClient)state), connection);
            }
        }

        private void Serve(TcpClient connection)
        {
            using (connection)
            {
                try
                {
                    NetworkStream stream = connection.GetStream();
                    HttpExchange exchange = HttpExchange.Read(stream);
                    if (exchange == null)
                    {
                        return;
                    }

                    if (AnswerDelay > TimeSpan.Zero)
                    {
                        Thread.Sleep(AnswerDelay);
                    }

                    string path = exchange.Path.TrimEnd('/');
                    if (!string.Equals(exchange.Method, "POST", StringComparison.OrdinalIgnoreCase))
                    {
                        Fault(exchange, 405, "METHOD_NOT_ALLOWED", "Only POST is served here.");
                    }
                    else if (string.Equals(path, TokenPath, StringComparison.OrdinalIgnoreCase))
                    {
                        IssueToken(exchange);
                    }
                    else if (string.Equals(path, RegistrationPath, StringComparison.OrdinalIgnoreCase))
                    {
                        Register(exchange);
                    }
                    else
                    {
                        Fault(exchange, 404, "NOT_FOUND", "No resource at " + path + ".");
                    }
                }
                catch (Exception)
                {
                    // The caller went away (time-out, abandoned request) or the service is stopping.
                }
            }
        }

        #region Token

        private void IssueToken(HttpExchange exchange)
        {
            Dictionary<string, string> parameters = ParseForm(exchange.Query);
            string contentType = exchange.Header("Content-Type") ?? string.Empty;
            if (contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                foreach (KeyValuePair<string, string> pair in ParseForm(exchange.Body))
                {
                    parameters[pair.Key] = pair.Value;
                }
            }

            string grantType;
            if (!parameters.TryGetValue("grant_type", out grantType) || string.IsNullOrEmpty(grantType))
            {
                Fault(exchange, 400, "invalid_request", "The grant_type parameter is missing.");
                return;
            }
            if (grantType != "client_credentials")
            {
                Fault(exchange, 400, "unsupported_grant_type", "Grant type " + grantType + " is not supported.");
                return;
            }

            string clientId;
            string clientSecret;
            if (!ReadClientCredentials(exchange.Header("Authorization"), parameters, out clientId, out clientSecret))
            {
                exchange.AddAnswerHeader("WWW-Authenticate", "Basic realm=\"sign-in\"");
                Fault(exchange, 401, "invalid_client", "No client credentials were sent.");
                return;
            }

            string knownSecret;
            lock (sync)
            {
                clients.TryGetValue(clientId, out knownSecret);
            }
            if (knownSecret == null || knownSecret != clientSecret)
            {
                exchange.AddAnswerHeader("WWW-Authenticate", "Basic realm=\"sign-in\"");
                Fault(exchange, 401, "invalid_client", "Client authentication failed.");
                return;
            }

            // Tokens are random strings kept only in this instance's memory, so a token issued by
            // one SignInService is unknown to another instance and is lost when this one is
            // disposed.
            string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            lock (sync)
            {
                tokens[token] = DateTime.UtcNow + TokenLifetime;
            }

            string json = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "access_token", token },
                { "token_type", "Bearer" },
                { "expires_in", (long)TokenLifetime.TotalSeconds }
            });
            exchange.Answer(200, "application/json; charset=utf-8", json);
        }

        private static bool ReadClientCredentials(string authorization, Dictionary<string, string> parameters, out string clientId, out string clientSecret)
        {
            clientId = null;
            clientSecret = null;
            if (!string.IsNullOrEmpty(authorization) && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string decoded;
                try
                {
                    decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                }
                catch (FormatException)
                {
                    return false;
                }
                int colon = decoded.IndexOf(':');
                if (colon <= 0)
                {
                    return false;
                }
                clientId = Uri.UnescapeDataString(decoded.Substring(0, colon));
                clientSecret = Uri.UnescapeDataString(decoded.Substring(colon + 1));
                return true;
            }

            parameters.TryGetValue("client_id", out clientId);
            parameters.TryGetValue("client_secret", out clientSecret);
            return !string.IsNullOrEmpty(clientId) && clientSecret != null;
        }

        private static Dictionary<string, string> ParseForm(string text)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string part in (text ?? string.Empty).Split('&'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                int equal = part.IndexOf('=');
                string name = equal < 0 ? part : part.Substring(0, equal);
                string value = equal < 0 ? string.Empty : part.Substring(equal + 1);
                values[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return values;
        }

        #endregion

        #region Registration

        private void Register(HttpExchange exchange)
        {
            if (!TokenIsValid(exchange.Header("Authorization")))
            {
                Fault(exchange, 401, "INVALID_TOKEN", "The bearer token is unknown or has expired.");
                return;
            }

            string contentType = exchange.Header("Content-Type") ?? string.Empty;
            if (!contentType.StartsWith("application/xml", StringComparison.OrdinalIgnoreCase)
                && !contentType.StartsWith("text/xml", StringComparison.OrdinalIgnoreCase))
            {
                Fault(exchange, 415, "UNSUPPORTED_MEDIA_TYPE", "The message must be XML.");
                return;
            }

            string requestId = exchange.Header("X-SE-IFW-RequestId");
            if (string.IsNullOrEmpty(requestId))
            {
                Fault(exchange, 400, "MISSING_REQUEST_ID", "The request id header is missing.");
                return;
            }

            XmlDocument message = new XmlDocument { XmlResolver = null };
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(exchange.Body), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    message.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                Fault(exchange, 400, "INVALID_MESSAGE", "The message is not well-formed XML: " + ex.Message);
                return;
            }

            XmlElement root = message.DocumentElement;
            if (root == null || root.LocalName != "fulfillAssetRegistration")
            {
                Fault(exchange, 400, "INVALID_MESSAGE", "The message is not an asset registration.");
                return;
            }

            RegisteredAsset asset = new RegisteredAsset
            {
                RequestId = requestId,
                ApplicationName = exchange.Header("X-SE-IFW-ApplicationName"),
                PublisherCode = Text(root, "publisherCode"),
                SerialNumber = Text(root, "assetDetails/serialNumber"),
                ProductReference = Text(root, "assetDetails/productDetails/productReference"),
                FirmwareVersion = Text(root, "assetDetails/firmwareVersion"),
                CountryCode = Text(root, "assetAccount/siteAccount/siteDetails/countryCode"),
                AccountId = Text(root, "assetAccount/userAccount/userAccountDetails/accountId")
            };

            if (string.IsNullOrEmpty(asset.SerialNumber))
            {
                Fault(exchange, 400, "MISSING_SERIAL_NUMBER", "The asset serial number is missing.");
                return;
            }
            if (string.IsNullOrEmpty(asset.ProductReference))
            {
                Fault(exchange, 400, "MISSING_PRODUCT_REFERENCE", "The product reference is missing.");
                return;
            }

            bool known;
            lock (sync)
            {
                known = assets.Exists(a => a.SerialNumber == asset.SerialNumber && a.ProductReference == asset.ProductReference);
                if (!known)
                {
                    asset.RegistrationId = Guid.NewGuid().ToString();
                    assets.Add(asset);
                }
            }
            if (known)
            {
                Fault(exchange, 409, "ASSET_ALREADY_REGISTERED", "Asset " + asset.SerialNumber + " is already registered.");
                return;
            }

            exchange.AddAnswerHeader("X-SE-IFW-RequestId", requestId);
            string answer = "<fulfillAssetRegistrationResponse>"
                + "<registrationId>" + SecurityElement.Escape(asset.RegistrationId) + "</registrationId>"
                + "<serialNumber>" + SecurityElement.Escape(asset.SerialNumber) + "</serialNumber>"
                + "<productReference>" + SecurityElement.Escape(asset.ProductReference) + "</productReference>"
                + "<firmwareVersion>" + SecurityElement.Escape(asset.FirmwareVersion ?? string.Empty) + "</firmwareVersion>"
                + "<status>REGISTERED</status>"
                + "</fulfillAssetRegistrationResponse>";
            exchange.Answer(200, "application/xml; charset=utf-8", answer);
        }

        private bool TokenIsValid(string authorization)
        {
            if (string.IsNullOrEmpty(authorization) || !authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string token = authorization.Substring(7).Trim();
            lock (sync)
            {
                DateTime expiry;
                return tokens.TryGetValue(token, out expiry) && expiry > DateTime.UtcNow;
            }
        }

        private static string Text(XmlElement root, string path)
        {
            XmlNode node = root;
            foreach (string name in path.Split('/'))
            {
                XmlNode next = null;
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element && child.LocalName == name)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                node = next;
            }
            return node.InnerText.Trim();
        }

        #endregion

        #region Answers

        /// <summary>
        /// A refusal: JSON when the caller accepts JSON or sends no Accept header to the JSON
        /// resource (the token endpoint), XML otherwise.
        /// </summary>
        private static void Fault(HttpExchange exchange, int status, string code, string description)
        {
            string accept = exchange.Header("Accept") ?? string.Empty;
            bool json = accept.IndexOf("application/json", StringComparison.OrdinalIgnoreCase) >= 0
                || (accept.Length == 0 && string.Equals(exchange.Path.TrimEnd('/'), TokenPath, StringComparison.OrdinalIgnoreCase));
            if (json)
            {
                string text = JsonConvert.SerializeObject(new Dictionary<string, string> { { "code", code }, { "description", description } });
                exchange.Answer(status, "application/json; charset=utf-8", text);
            }
            else
            {
                string text = "<fault><code>" + SecurityElement.Escape(code) + "</code><description>"
                    + SecurityElement.Escape(description) + "</description></fault>";
                exchange.Answer(status, "application/xml; charset=utf-8", text);
            }
        }

        #endregion
    }
}

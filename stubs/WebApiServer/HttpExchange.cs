// Stand-in for the remote sign-in service's HTTP front: one HTTP/1.1 request read from a socket and its answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace WebApiServer
{
    /// <summary>
    /// One HTTP/1.1 exchange on an accepted connection: reads the request line, the headers and
    /// the body (Content-Length or chunked; a request with neither has no body, as HTTP/1.1 says),
    /// then writes one answer and closes the connection.
    /// </summary>
    public class HttpExchange
    {
        private const int MaxHeadLength = 64 * 1024;

        private readonly NetworkStream stream;
        private readonly Dictionary<string, string> answerHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private HttpExchange(NetworkStream stream)
        {
            this.stream = stream;
            Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public string Method { get; private set; }

        /// <summary>The path part of the request target, without the query.</summary>
        public string Path { get; private set; }

        /// <summary>The query part of the request target, without the '?'.</summary>
        public string Query { get; private set; }

        public IDictionary<string, string> Headers { get; private set; }

        public string Body { get; private set; }

        /// <summary>The named header, or null when the request did not carry it.</summary>
        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>Reads one request from the connection; null when the peer sent nothing usable.</summary>
        public static HttpExchange Read(NetworkStream stream)
        {
            HttpExchange exchange = new HttpExchange(stream);
            string head = exchange.ReadHead();
            if (head == null)
            {
                return null;
            }

            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(' ');
            if (requestLine.Length != 3 || !requestLine[2].StartsWith("HTTP/1.", StringComparison.Ordinal))
            {
                exchange.Answer(400, "text/plain", "Malformed request line.");
                return null;
            }
            exchange.Method = requestLine[0];
            string target = requestLine[1];
            int question = target.IndexOf('?');
            exchange.Path = question < 0 ? target : target.Substring(0, question);
            exchange.Query = question < 0 ? string.Empty : target.Substring(question + 1);

            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }
                string name = lines[i].Substring(0, colon).Trim();
                string value = lines[i].Substring(colon + 1).Trim();
                string previous;
                exchange.Headers[name] = exchange.Headers.TryGetValue(name, out previous) ? previous + ", " + value : value;
            }

            if (string.Equals(exchange.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] goOn = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(goOn, 0, goOn.Length);
            }

            byte[] body;
            string transferEncoding = exchange.Header("Transfer-Encoding");
            string contentLength = exchange.Header("Content-Length");
            if (transferEncoding != null && transferEncoding.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                body = exchange.ReadChunked();
            }
            else if (contentLength != null)
            {
                long length;
                if (!long.TryParse(contentLength, NumberStyles.None, CultureInfo.InvariantCulture, out length) || length > int.MaxValue)
                {
                    exchange.Answer(400, "text/plain", "Bad Content-Length.");
                    return null;
                }
                body = exchange.ReadExactly((int)length);
            }
            else
            {
                body = new byte[0];
            }
            exchange.Body = Encoding.UTF8.GetString(body);
            return exchange;
        }

        /// <summary>Adds a header to the answer still to be written.</summary>
        public void AddAnswerHeader(string name, string value)
        {
            answerHeaders[name] = value;
        }

        /// <summary>Writes the answer and closes the connection.</summary>
        public void Answer(int status, string contentType, string text)
        {
            byte[] content = Encoding.UTF8.GetBytes(text ?? string.Empty);
            StringBuilder head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(status.ToString(CultureInfo.InvariantCulture)).Append(' ').Append(Reason(status)).Append("\r\n");
            head.Append("Content-Type: ").Append(contentType).Append("\r\n");
            head.Append("Content-Length: ").Append(content.Length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
            // Each connection carries one request and one answer: the answer always says
            // Connection: close and no further request is read, whereas an HTTP/1.1 server keeps a
            // connection open for more requests by default.
            head.Append("Connection: close\r\n");
            foreach (KeyValuePair<string, string> header in answerHeaders)
            {
                head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            head.Append("\r\n");
            byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }

        private static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 409: return "Conflict";
                case 415: return "Unsupported Media Type";
                default: return "Status " + status.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The request line and headers, up to the empty line; null if the peer closed first.</summary>
        private string ReadHead()
        {
            List<byte> head = new List<byte>();
            while (head.Count < MaxHeadLength)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return null;
                }
                head.Add((byte)b);
                int n = head.Count;
                if (n >= 4 && head[n - 4] == '\r' && head[n - 3] == '\n' && head[n - 2] == '\r' && head[n - 1] == '\n')
                {
                    return Encoding.ASCII.GetString(head.ToArray(), 0, n - 4);
                }
            }
            return null;
        }

        private string ReadLine()
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    return line.ToString().TrimEnd('\r');
                }
                line.Append((char)b);
            }
            throw new EndOfStreamException("The connection closed inside a chunked body.");
        }

        private byte[] ReadChunked()
        {
            MemoryStream body = new MemoryStream();
            while (true)
            {
                string sizeLine = ReadLine();
                int semicolon = sizeLine.IndexOf(';');
                int size = int.Parse(semicolon < 0 ? sizeLine : sizeLine.Substring(0, semicolon), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                if (size == 0)
                {
                    while (ReadLine().Length != 0)
                    {
                    }
                    return body.ToArray();
                }
                byte[] chunk = ReadExactly(size);
                body.Write(chunk, 0, chunk.Length);
                ReadLine();
            }
        }

        private byte[] ReadExactly(int length)
        {
            byte[] buffer = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(buffer, read, length - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException("The connection closed inside the body.");
                }
                read += n;
            }
            return buffer;
        }
    }
}

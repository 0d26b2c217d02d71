// Stand-in for the broker's dealing API (see DealingApi.cs). This part is the transport: it listens
// on 127.0.0.1 as an HTTP proxy, answers plain-http requests that come with an absolute URI, and
// answers "CONNECT host:443" by terminating TLS itself with the test certificate of the
// environments' host names. One request per connection ("Connection: close").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace DealingServer
{
    public class ProxyRequest
    {
        public string Method;
        public string Host;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Body = string.Empty;

        public string Header(string name) => Headers.TryGetValue(name, out var value) ? value : null;
    }

    public class ProxyResponse
    {
        public int Status = 200;
        public string Body = string.Empty;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
    }

    public class ProxyServer
    {
        private readonly TcpListener _listener;
        private readonly X509Certificate2 _certificate;
        private readonly Func<ProxyRequest, ProxyResponse> _handler;

        public ProxyServer(int port, X509Certificate2 certificate, Func<ProxyRequest, ProxyResponse> handler)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _certificate = certificate;
            _handler = handler;
        }

        public void Run()
        {
            _listener.Start();
            while (true)
            {
                var client = _listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    var head = ReadHead(stream);
                    if (head == null) return;
                    string host;
                    if (head[0] == "CONNECT")
                    {
                        // The port after the colon is dropped and no tunnel to the host is opened,
                        // unlike a real HTTP proxy: TLS ends here with the one certificate, TLS
                        // 1.2 only, and no client certificate is asked for.
                        host = head[1].Split(':')[0];
                        Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                        var ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(_certificate, false, SslProtocols.Tls12, false);
                        stream = ssl;
                        head = ReadHead(stream);
                        if (head == null) return;
                    }
                    else
                    {
                        // A plain-http request must carry an absolute URI, as clients send to a
                        // proxy; a path-only target, which an origin server accepts, makes new Uri
                        // throw here.
                        var uri = new Uri(head[1]);
                        host = uri.Host;
                        head[1] = uri.PathAndQuery;
                    }
                    Answer(stream, Parse(head, host, stream));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is AuthenticationException || ex is SocketException)
            {
                Console.Error.WriteLine("dealing server: connection dropped: " + ex.Message);
            }
        }

        /// <summary>
        /// The request line's three parts followed by the header lines; null when the peer closed.
        /// </summary>
        private static List<string> ReadHead(Stream stream)
        {
            var bytes = new List<byte>();
            while (bytes.Count < 4 || !(bytes[bytes.Count - 4] == '\r' && bytes[bytes.Count - 3] == '\n' && bytes[bytes.Count - 2] == '\r' && bytes[bytes.Count - 1] == '\n'))
            {
                var b = stream.ReadByte();
                if (b < 0) return null;
                bytes.Add((byte)b);
            }
            var lines = Encoding.ASCII.GetString(bytes.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var head = new List<string>(lines[0].Split(' '));
            for (var i = 1; i < lines.Length; i++) head.Add(lines[i]);
            return head;
        }

        private static ProxyRequest Parse(List<string> head, string host, Stream stream)
        {
            var request = new ProxyRequest { Method = head[0], Host = host };
            var target = head[1].Split(new[] { '?' }, 2);
            request.Path = Uri.UnescapeDataString(target[0]);
            if (target.Length > 1)
            {
                foreach (var pair in target[1].Split('&'))
                {
                    var nameValue = pair.Split(new[] { '=' }, 2);
                    request.Query[Uri.UnescapeDataString(nameValue[0])] = nameValue.Length > 1 ? Uri.UnescapeDataString(nameValue[1]) : string.Empty;
                }
            }
            for (var i = 3; i < head.Count; i++)
            {
                var colon = head[i].IndexOf(':');
                if (colon > 0) request.Headers[head[i].Substring(0, colon).Trim()] = head[i].Substring(colon + 1).Trim();
            }
            if (string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            // Only Content-Length frames a body, so a chunked body sent without Content-Length
            // reads as empty, while an HTTP/1.1 server would decode the chunks.
            var length = int.Parse(request.Header("Content-Length") ?? "0");
            var body = new byte[length];
            for (var read = 0; read < length;)
            {
                var n = stream.Read(body, read, length - read);
                if (n <= 0) throw new IOException("body cut short");
                read += n;
            }
            request.Body = Encoding.UTF8.GetString(body);
            return request;
        }

        private void Answer(Stream stream, ProxyRequest request)
        {
            var response = _handler(request);
            Console.Error.WriteLine($"dealing server: {request.Method} {request.Host}{request.Path} -> {response.Status}");
            var body = Encoding.UTF8.GetBytes(response.Body);
            var head = new StringBuilder();
            // The reason phrase is the enum name, so 404 goes out as NotFound rather than the
            // standard Not Found.
            head.Append($"HTTP/1.1 {response.Status} {((HttpStatusCode)response.Status)}\r\n");
            head.Append("Content-Type: application/json; charset=utf-8\r\n");
            head.Append($"Content-Length: {body.Length}\r\nConnection: close\r\n");
            foreach (var header in response.Headers) head.Append($"{header.Key}: {header.Value}\r\n");
            head.Append("\r\n");
            Write(stream, head.ToString());
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }
    }
}

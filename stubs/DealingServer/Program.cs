// Stand-in for the broker's dealing API: starts the proxy that answers it (see DealingApi.cs).
// Settings, from the environment: DEALING_SERVER_PORT (default 8642), DEALING_SERVER_DATA (the data
// file, default dealing-data.json beside the program), DEALING_SERVER_CERTIFICATE (the PKCS#12 file
// made by setup.sh, password "dealing").
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace DealingServer
{
    public static class Program
    {
        public static void Main()
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var port = int.Parse(Environment.GetEnvironmentVariable("DEALING_SERVER_PORT") ?? "8642");
            var dataFile = Environment.GetEnvironmentVariable("DEALING_SERVER_DATA") ?? Path.Combine(baseDirectory, "dealing-data.json");
            var certificateFile = Environment.GetEnvironmentVariable("DEALING_SERVER_CERTIFICATE") ?? Path.Combine(baseDirectory, "../../../certs/server.pfx");
            var data = JsonConvert.DeserializeObject<DealingData>(File.ReadAllText(dataFile));
            var server = new ProxyServer(port, new X509Certificate2(certificateFile, "dealing"), new DealingApi(data).Handle);
            Console.WriteLine($"dealing server: proxy on 127.0.0.1:{port}, data {dataFile}");
            server.Run();
        }
    }
}

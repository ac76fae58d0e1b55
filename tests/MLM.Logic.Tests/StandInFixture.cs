/*
 * Launches the built ApiMLM server as a child process on a free loopback port and builds
 * ApiSettings that point at it. The constructor finds the solution root, starts the server from
 * the build output matching the test build's configuration, loads ApiSettings from the example's
 * appsettings.json, rewrites every URL to the chosen port, and blocks until the server responds to
 * HTTP. xUnit shares one instance across the "StandIn" collection and calls Dispose once at the
 * end, which kills the process tree.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MLM.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MLM.Logic.Tests
{
    /// <summary>
    /// Starts the stand-in of stubs/ApiMLM on a free loopback port, waits until it answers, and stops
    /// it when the tests end. Settings are the example's appsettings.json, pointed at that port.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        readonly Process server;

        public ApiSettings Settings { get; }

        public StandInFixture()
        {
            string root = AppContext.BaseDirectory;
            // Walks up from the test binary folder until the directory holding the solution file
            // is found, which anchors all relative paths below.
            while (!File.Exists(Path.Combine(root, "MLM.slnx")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            int port = FreePort();
            // Reuses the test assembly's build configuration name, such as Debug, so the server is
            // run from the matching bin folder.
            string configuration = typeof(StandInFixture).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
            ProcessStartInfo start = new ProcessStartInfo("dotnet", $"ApiMLM.dll --urls http://127.0.0.1:{port}")
            {
                WorkingDirectory = Path.Combine(root, "stubs", "ApiMLM", "bin", configuration, "net10.0"),
            };
            // Maps to the Logging:LogLevel:Default configuration key, keeping server output to
            // warnings and above.
            start.Environment["Logging__LogLevel__Default"] = "Warning";
            server = Process.Start(start);

            Settings = JObject.Parse(File.ReadAllText(Path.Combine(root, "examples", "MLM.Example", "appsettings.json")))["ApiSettings"].ToObject<ApiSettings>();
            foreach (PropertyInfo property in typeof(ApiSettings).GetProperties().Where(p => p.Name.StartsWith("Url") && p.GetValue(Settings) is not null))
            {
                property.SetValue(Settings, new UriBuilder((string)property.GetValue(Settings)) { Host = "127.0.0.1", Port = port }.Uri.ToString());
            }
            WaitUntilAnswering(port);
        }

        /// <summary>
        /// A loopback port that nothing listens on now.
        /// </summary>
        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused port; it is read and the listener released so the
            // server can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void WaitUntilAnswering(int port)
        {
            using HttpClient client = new HttpClient();
            // 150 attempts with 200 ms pauses give the 30 seconds stated in the error; any HTTP
            // response, even an error status, counts as answering because only connection failures
            // throw here.
            for (int attempt = 0; attempt < 150; attempt++)
            {
                try
                {
                    client.GetAsync($"http://127.0.0.1:{port}/").GetAwaiter().GetResult();
                    return;
                }
                catch (HttpRequestException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new InvalidOperationException("The stand-in did not start within 30 seconds.");
        }

        /// <summary>
        /// The same settings with another bearer token.
        /// </summary>
        public ApiSettings WithToken(string authToken)
        {
            // The JSON round trip yields a separate object, so changing its token leaves the
            // shared Settings untouched.
            ApiSettings settings = JsonConvert.DeserializeObject<ApiSettings>(JsonConvert.SerializeObject(Settings));
            settings.AuthToken = authToken;
            return settings;
        }

        public void Dispose()
        {
            // Kills child processes too, so nothing the server started keeps running, then waits
            // for exit before returning.
            server.Kill(entireProcessTree: true);
            server.WaitForExit();
        }
    }

    /// <summary>
    /// Binds the fixture to the "StandIn" collection so xUnit creates it once for every class in
    /// that collection and does not run those classes in parallel.
    /// </summary>
    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}

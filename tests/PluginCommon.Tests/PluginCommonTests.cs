/*
 * Checks that RequestHelper retries a refused connection with a back-off, ends with an empty
 * string when disposed during that wait, and adds a Range header only to downloads. It also checks
 * that UtilityMethods passes a background function's exception to the caller and builds upload
 * names. Two small IService classes answer every request, with fixed text or with the Range header
 * they received.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LocalServices;
using PluginCommon.Utils;
using Xunit;

namespace PluginCommon.Tests
{
    public class PluginCommonTests
    {
        private sealed class HelloService : IService
        {
            /// <summary>
            /// Answers every request with 200 and "hello", returning Reply's result as the handled
            /// flag.
            /// </summary>
            public bool Handle(HttpListenerContext context) => LocalServer.Reply(context, 200, "hello", "text/plain");
        }

        private sealed class RangeEchoService : IService
        {
            /// <summary>
            /// Echoes the request's Range header, or "none" when there is none, so the client can
            /// see what it sent.
            /// </summary>
            public bool Handle(HttpListenerContext context) => LocalServer.Reply(context, 200, context.Request.Headers["Range"] ?? "none", "text/plain");
        }

        [Fact]
        public async Task RequestHelper_RetriesUntilTheServerAnswers()
        {
            // Binding to port 0 makes the system choose a free port. The listener is stopped at
            // once so that nothing answers on that port until the server below opens it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (var helper = new RequestHelper())
            {
                // Nothing listens yet: the first tries fail to connect and are retried after a back-off.
                var request = helper.SendGetRequestAsync("http://127.0.0.1:" + port + "/");
                // After half a second the request must still be pending, meaning it is retrying
                // rather than failed.
                await Task.Delay(500);
                Assert.False(request.IsCompleted);
                // The server opens the same port, so the pending request's next retry reaches it.
                using (new LocalServer(port).Add(new HelloService()))
                {
                    Assert.Equal("hello", await request);
                }
            }
        }

        [Fact]
        public async Task RequestHelper_DisposedDuringTheBackOff_EndsTheRequestQuietly()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // Nothing listens: the first try fails and the helper is disposed in the back-off.
            var helper = new RequestHelper();
            var request = helper.SendGetRequestAsync("http://127.0.0.1:" + port + "/");
            await Task.Delay(500);
            helper.Dispose();
            // Disposing during the back-off ends the request with an empty string rather than an
            // exception.
            Assert.Equal(string.Empty, await request);
        }

        [Fact]
        public async Task RequestHelper_SendsTheDownloadRangeOnlyWithTheDownload()
        {
            using (var server = new LocalServer().Add(new RangeEchoService()))
            using (var helper = new RequestHelper())
            {
                // The download is started and not awaited before the plain GET on the same helper,
                // so the test shows the range belongs to that one request and isn't carried to the
                // other.
                var download = helper.DownloadFileAsync(server.BaseUrl + "file", 0, 1);
                var other = helper.SendGetRequestAsync(server.BaseUrl + "file");
                Assert.Equal("none", await other);
                // The inclusive range 0 to 1 is sent as "bytes=0-1".
                Assert.Equal("bytes=0-1", new StreamReader(await download).ReadToEnd());
            }
        }

        [Fact]
        public async Task CallOnBackgroundThreadAsync_PassesTheFunctionsErrorToTheCaller()
        {
            // The exception thrown inside the function must reach the awaiting caller with its own
            // type.
            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                UtilityMethods.CallOnBackgroundThreadAsync<int>(() => throw new InvalidOperationException()));
        }

        [Fact]
        public void GetUploadFileName_KeepsTheNameButDatesGuidNames()
        {
            // A fresh temporary folder holds both files, so creation times and names can't clash
            // with earlier runs.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "captures")).FullName;
            var named = Path.Combine(folder, "Quarterly report.png");
            var guidNamed = Path.Combine(folder, Guid.NewGuid() + ".png");
            File.WriteAllText(named, "x");
            File.WriteAllText(guidNamed, "x");

            // An ordinary name is kept, without its extension.
            Assert.Equal("Quarterly report", UtilityMethods.GetUploadFileName(named));
            // A name that is a GUID is replaced by the file's creation time, formatted in the
            // invariant culture as yyyy-MM-dd_HH-mm-ss.
            Assert.Equal(new FileInfo(guidNamed).CreationTime.ToString("yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture),
                UtilityMethods.GetUploadFileName(guidNamed));
        }
    }
}

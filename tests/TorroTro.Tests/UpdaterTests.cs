/*
 * Tests the updater's check, download and install steps against an update catalog on disk and a
 * local HTTP service. Catalog writes the response XML, Installer writes an executable shell script
 * to act as the downloaded installer, and Sha256 gives the hex digest that the catalog's
 * FileHashCode is compared with. CheckAsync reads the catalog through a local-file server
 * environment. DownloadAsync subscribes to the completion and error events, starts the download,
 * waits for either event, then unsubscribes so its handlers do not reach later calls on the shared
 * Updater. Each test gets its own temporary folder, deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using LocalServices;
using TorroTro.CheckForUpdates;
using Xunit;

namespace TorroTro.Tests
{
    public class UpdaterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "torrotro-" + Guid.NewGuid().ToString("N"));
        private readonly Updater _updater = new Updater();

        public UpdaterTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Only the 2.1.0 entry points at the given installer and hash, and its OS requirement of
        /// 1.0 is met. The 3.0.0 entry needs 999.0 and so is unmet. The Beta-ring and other-product
        /// entries must not appear in a Production check for Capture. Each call rewrites the same
        /// file.
        /// </summary>
        private string Catalog(string installer, string hash)
        {
            var path = Path.Combine(_folder, "updateResponse.xml");
            System.IO.File.WriteAllText(path, $@"<UpdateResponses>
  <UpdateResponse Product=""Capture"" Ring=""Production"" UpdateVersion=""2.1.0"" InfoLink=""https://updater.example/notes/2.1""
                  DownloadLink=""{new Uri(installer).AbsoluteUri}"" FileHashCode=""{hash}"">
    <Requirement Name=""OperatingSystemVersion"" Value=""1.0"" />
  </UpdateResponse>
  <UpdateResponse Product=""Capture"" Ring=""Production"" UpdateVersion=""3.0.0"" DownloadLink=""https://updater.example/3.0/setup.exe"" FileHashCode=""00"">
    <Requirement Name=""OperatingSystemVersion"" Value=""999.0"" />
  </UpdateResponse>
  <UpdateResponse Product=""Capture"" Ring=""Beta"" UpdateVersion=""4.0.0"" DownloadLink=""https://updater.example/4.0/setup.exe"" FileHashCode=""00"" />
  <UpdateResponse Product=""Other"" Ring=""Production"" UpdateVersion=""9.0.0"" DownloadLink=""https://updater.example/9.0/setup.exe"" FileHashCode=""00"" />
</UpdateResponses>");
            return path;
        }

        private string Installer(string script)
        {
            var path = Path.Combine(_folder, "setup.exe");
            System.IO.File.WriteAllText(path, "#!/bin/sh\n" + script + "\n");
            // Marks the script executable so the updater can start it, waiting for chmod to finish
            // first.
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        private static string Sha256(string path)
        {
            using var sha = SHA256.Create();
            // BitConverter gives upper-case pairs joined by dashes, for example AB-01, which
            // becomes AB01.
            return BitConverter.ToString(sha.ComputeHash(System.IO.File.ReadAllBytes(path))).Replace("-", "");
        }

        private async Task<UpdateResponse> CheckAsync(string installer, string hash, string version = "2.0.0")
        {
            var environment = ServerEnvironment.Local(Catalog(installer, hash));
            var responses = await _updater.CheckForUpdatesAsync(new ProductInfo("Capture", new Version(version), Ring.Production, environment));
            // The first response is the 2.1.0 entry, the one this machine meets.
            return responses[0];
        }

        [Fact]
        public async Task CheckForUpdates_UpdateAvailable_FromTheUpdateServer()
        {
            var installer = Installer("exit 0");
            // The service serves the catalog over HTTP, and the server is disposed when the test
            // ends.
            using var server = new LocalServer().Add(new UpdateService(Catalog(installer, Sha256(installer))));

            var responses = await _updater.CheckForUpdatesAsync(
                new ProductInfo("capture", new Version(2, 0), Ring.Production, ServerEnvironment.Local(server.BaseUrl)));

            Assert.Equal(new Version(2, 1, 0), responses[0].UpdateVersion);
            Assert.False(responses[0].IsUpToDate());
            Assert.Equal(new Uri("https://updater.example/notes/2.1"), responses[0].InfoLink);
            Assert.Equal(RequirementsStatus.Met, responses[0].RequirementsStatus);
        }

        [Fact]
        public async Task CheckForUpdates_UpToDate_FromTheLocalResponseFile()
        {
            // The current version 2.1.0 equals the newest entry this machine meets, so it counts
            // as up to date. The hash is never checked because nothing is downloaded.
            var response = await CheckAsync(Installer("exit 0"), "00", "2.1.0");
            // A product with no entries still gets exactly one response: no version, and up to
            // date.
            var noReleases = await _updater.CheckForUpdatesAsync(
                new ProductInfo("Unreleased", new Version(1, 0), Ring.Production, ServerEnvironment.Local(Path.Combine(_folder, "updateResponse.xml"))));

            Assert.True(response.IsUpToDate());
            Assert.Null(Assert.Single(noReleases).UpdateVersion);
            Assert.True(noReleases[0].IsUpToDate());
            Assert.Contains("Is Up-to-date: True", new UpdateResponse().ToString());
        }

        [Fact]
        public async Task CheckForUpdates_UnmetRequirement_ComesAfterTheUpdatesThisMachineMeets()
        {
            var environment = ServerEnvironment.Local(Catalog(Installer("exit 0"), "00"));

            var responses = await _updater.CheckForUpdatesAsync(new ProductInfo("Capture", new Version(2, 0), Ring.Production, environment));

            // Updates whose requirements are met come before those that are not, as 2.1.0 then
            // 3.0.0 shows.
            Assert.Equal(new[] { "2.1.0", "3.0.0" }, responses.Select(r => r.UpdateVersion.ToString()));
            Assert.Equal(RequirementsStatus.NotMet, responses[1].RequirementsStatus);
            var unmet = Assert.Single(responses[1].UnmetRequirements);
            Assert.Equal(Requirement.OperatingSystemVersion, unmet.Requirement);
            Assert.Equal("999.0", unmet.RequiredValue);
        }

        [Fact]
        public async Task CheckForUpdates_ServerError_IsACheckForUpdatesException()
        {
            // The service's catalog file is missing, so the server fails and the check surfaces
            // CheckForUpdatesException.
            using var server = new LocalServer().Add(new UpdateService(Path.Combine(_folder, "missing.xml")));

            await Assert.ThrowsAsync<CheckForUpdatesException>(() => _updater.CheckForUpdatesAsync(
                new ProductInfo("Capture", new Version(2, 0), Ring.Production, ServerEnvironment.Local(server.BaseUrl))));
        }

        private sealed class Recorder : IProgress<int>
        {
            public readonly List<int> Values = new List<int>();

            public void Report(int value)
            {
                // The lock covers reports arriving on more than one thread at a time.
                lock (Values) Values.Add(value);
            }
        }

        private async Task<(bool started, DownloadCompletedArgs completed, DownloadErrorArgs error)> DownloadAsync(
            UpdateResponse response, IProgress<int> progress = null, string downloads = null)
        {
            // Either event completes this task. TrySetResult keeps a second event from throwing.
            var done = new TaskCompletionSource<object>();
            DownloadCompletedArgs completed = null;
            DownloadErrorArgs error = null;
            EventHandler<DownloadCompletedArgs> onCompleted = (s, e) => { completed = e; done.TrySetResult(null); };
            EventHandler<DownloadErrorArgs> onError = (s, e) => { error = e; done.TrySetResult(null); };
            _updater.DownloadCompleted += onCompleted;
            _updater.DownloadError += onError;
            // Only the default folder is created. A folder the caller passes is left as it is, so
            // a missing one stays missing.
            if (downloads == null)
            {
                downloads = Path.Combine(_folder, "downloads");
                Directory.CreateDirectory(downloads);
            }
            var started = await _updater.StartDownloadAsync(new DownloadOptions(downloads), response, progress);
            // A timeout does not fail here; the caller sees null in both event results instead.
            await Task.WhenAny(done.Task, Task.Delay(10000));
            _updater.DownloadCompleted -= onCompleted;
            _updater.DownloadError -= onError;
            return (started, completed, error);
        }

        [Fact]
        public async Task Download_CopiesTheInstallerWithProgressAndCompletes()
        {
            // The padding makes the file large enough for several progress reports before the
            // final 100.
            var installer = Installer("exit 0\n" + new string('#', 300000));
            // The hash is given in lower case and is still accepted.
            var response = await CheckAsync(installer, Sha256(installer).ToLowerInvariant());
            var progress = new Recorder();

            var first = await DownloadAsync(response, progress);

            Assert.True(first.started);
            Assert.Null(first.error);
            // The saved name is the product name plus Update and the link's extension.
            var downloaded = Path.Combine(_folder, "downloads", "CaptureUpdate.exe");
            Assert.Equal(downloaded, first.completed.Result.InstallerPath);
            Assert.Equal(System.IO.File.ReadAllBytes(installer), System.IO.File.ReadAllBytes(downloaded));
            Assert.Equal(100, progress.Values.Last());
            Assert.True(progress.Values.Count > 2);

            // A second download finds the file already there. It does not start again, but it
            // still raises completion with the same path.
            var again = await DownloadAsync(response);
            Assert.False(again.started);
            Assert.Equal(downloaded, again.completed.Result.InstallerPath);
        }

        [Fact]
        public async Task Download_LinkWithAQuery_KeepsOnlyTheFileExtension()
        {
            var installer = Installer("exit 0");
            var catalog = Catalog(installer, Sha256(installer));
            // Appends a query to the installer link. The saved name must keep only .exe from it.
            System.IO.File.WriteAllText(catalog, System.IO.File.ReadAllText(catalog).Replace("setup.exe\"", "setup.exe?sig=1\""));
            var responses = await _updater.CheckForUpdatesAsync(new ProductInfo("Capture", new Version(2, 0), Ring.Production, ServerEnvironment.Local(catalog)));

            var download = await DownloadAsync(responses[0]);

            Assert.Equal(Path.Combine(_folder, "downloads", "CaptureUpdate.exe"), download.completed.Result.InstallerPath);
        }

        [Fact]
        public async Task Download_IntoAMissingFolder_RaisesTheDownloadError()
        {
            var installer = Installer("exit 0");
            var response = await CheckAsync(installer, Sha256(installer));

            // The download folder does not exist, which gives the local-folder error and no
            // completion.
            var download = await DownloadAsync(response, null, Path.Combine(_folder, "missing"));

            Assert.Null(download.completed);
            Assert.Equal(DownloadErrorCodes.LocalFileDirectoryException, download.error.Result.DownloadErrorCode);
        }

        [Fact]
        public async Task HashMismatch_IsRefusedForDownloadAndInstall()
        {
            var installer = Installer("exit 0");
            // This four-digit hash cannot match the computed digest, so the download is refused.
            // Installing the file directly fails too, with InvalidHashException inside.
            var response = await CheckAsync(installer, "0123");

            var download = await DownloadAsync(response);

            Assert.Null(download.completed);
            Assert.Equal(DownloadErrorCodes.InvalidHashcodeError, download.error.Result.DownloadErrorCode);
            var install = await Assert.ThrowsAsync<UnableToInstallUpdateException>(
                () => _updater.InstallUpdateAsync(new DownloadResult(installer, "0123"), InstallOptions.Quiet));
            Assert.IsType<InvalidHashException>(install.InnerException);
        }

        [Fact]
        public async Task Install_RunsTheInstallerWithItsArgumentsAndReportsTheExitCode()
        {
            var arguments = Path.Combine(_folder, "arguments.txt");
            // The script writes its arguments to a file and exits with 3, so both the argument
            // line and the exit code can be checked.
            var installer = Installer("echo \"$@\" > " + arguments + "\nexit 3");
            var exited = new TaskCompletionSource<int>();
            _updater.InstallExit += (s, e) => exited.TrySetResult(e.ExitCode);
            // Starts the install from the completion handler, and InstallExit then reports the
            // script's exit code.
            _updater.DownloadCompleted += (s, e) => _updater.InstallUpdate(e.Result, InstallOptions.Quiet);

            await DownloadAsync(await CheckAsync(installer, Sha256(installer)));

            Assert.Same(exited.Task, await Task.WhenAny(exited.Task, Task.Delay(10000)));
            Assert.Equal(3, await exited.Task);
            // Quiet install options become these installer arguments.
            Assert.Equal("/q /norestart TSC_INSTALLED_BY_UPDATER=1", System.IO.File.ReadAllText(arguments).Trim());
        }

        [Fact]
        public void ServerEnvironment_SelectsTheLocalFileOrAServer()
        {
            // With no path given, the local environment points at a fixed default file.
            Assert.Equal("file:///C:/LocalUpdater/updateResponse.xml", ServerEnvironment.Local().GetServerUri().AbsoluteUri);
            Assert.Equal(new Uri("/tmp/updateResponse.xml"), ServerEnvironment.Local("/tmp/updateResponse.xml").GetServerUri());
            Assert.Equal(8443, ServerEnvironment.Localhost(8443).GetServerUri().Port);
            Assert.Equal(44369, ServerEnvironment.Localhost().GetServerUri().Port);
            // Dev, Stage and Live are three distinct HTTPS endpoints.
            Assert.Equal(3, new[] { ServerEnvironment.Dev(), ServerEnvironment.Stage(), ServerEnvironment.Live() }
                .Select(e => e.GetServerUri()).Where(u => u.Scheme == Uri.UriSchemeHttps).Distinct().Count());
            // A ProductInfo without an environment uses the same Live instance.
            Assert.Same(ServerEnvironment.Live(), new ProductInfo("Capture", new Version(1, 0), Ring.Beta).ServerEnvironment);
            // Port 0 and an undefined Ring value are both rejected with
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => ServerEnvironment.Localhost(0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ProductInfo("Capture", new Version(1, 0), (Ring)7));
        }
    }
}

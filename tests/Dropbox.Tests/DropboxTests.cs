/*
 * Tests for the Dropbox output plug-in: uploads of a small and a large file, the shared link that
 * comes back, and finding or creating the upload folder. The constructor points the environment
 * variable DROPBOX_STANDIN_ROOT at a new folder, which the tests read as the drive, and starts
 * PreferencesManager and DropboxApi with a settings folder and a fixed client. Because both the
 * environment variable and these two calls are process-wide, the last test instance created
 * decides where files go. Upload calls the private DoUpload by reflection and returns the link
 * that it writes to its out parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Dropbox.Api;
using ObsaDex.ExtensibilityFramework.Plugins.Output;
using Xunit;

namespace Dropbox.Tests
{
    /// <summary>
    /// Runs the plug-in's Dropbox calls against the stand-in on a fresh local folder.
    /// </summary>
    public class DropboxTests
    {
        private sealed class ProgressListener : IOutputListener
        {
            /// <summary>
            /// Keeps every progress value in the order reported; the file index is ignored.
            /// </summary>
            public readonly List<int> Reports = new List<int>();

            public void ReportOutputProgress(int progress, int fileIdx = 0) => Reports.Add(progress);
        }

        private readonly string _drive;
        private readonly string _work;

        public DropboxTests()
        {
            _work = Path.Combine(Path.GetTempPath(), "dropbox-tests-" + Guid.NewGuid().ToString("N"));
            _drive = Path.Combine(_work, "drive");
            // Files uploaded by the tests are read back from this folder, as _drive.
            Environment.SetEnvironmentVariable("DROPBOX_STANDIN_ROOT", _drive);
            PreferencesManager.Initialize(Path.Combine(_work, "settings"));
            DropboxApi.Initialize(new DropboxClient("token", "refresh", DateTime.MaxValue, Constants.ApiKey, Constants.AppSecret));
        }

        /// <summary>
        /// DoUpload must return true, or the test fails at this point.
        /// </summary>
        private static string Upload(string file, string destination, ProgressListener listener)
        {
            var uploader = new Uploader(listener, IntPtr.Zero);
            var arguments = new object[] { file, destination, CancellationToken.None, null };
            var done = (bool)typeof(Uploader).GetMethod("DoUpload", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uploader, arguments);
            Assert.True(done);
            // MethodInfo.Invoke copies the out parameter back into the arguments array, so the
            // fourth slot holds the shared link after the call.
            return (string)arguments[3];
        }

        private string Capture(int size)
        {
            var path = Path.Combine(_work, "capture.bin");
            var bytes = new byte[size];
            // Seeding Random with the size makes the bytes the same for every call with the same
            // size; each call overwrites the same capture.bin.
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void Plugin_NamesItselfAndCarriesItsIcon()
        {
            var plugin = new DropboxPlugin();
            Assert.Equal("{F7CA46A9-ACA5-45A6-967E-03FF5A282D01}", plugin.Id);
            Assert.NotNull(plugin.PluginIcon);
        }

        [Fact]
        public void SmallUpload_StoresTheFileAndSharesIt_AndAReuploadFindsTheSameLink()
        {
            var capture = Capture(1000);
            var listener = new ProgressListener();

            var link = Upload(capture, "/Shot.png", listener);

            Assert.Equal(File.ReadAllBytes(capture), File.ReadAllBytes(Path.Combine(_drive, "Shot.png")));
            // The link is the file URI of the stored copy.
            Assert.Equal(new Uri(Path.Combine(_drive, "Shot.png")).AbsoluteUri, link);
            // A 1000-byte file goes up in one piece with a single report of 100.
            Assert.Equal(new[] { 100 }, listener.Reports);
            // Uploading to the same path again returns the link already made, not a new one.
            Assert.Equal(link, Upload(capture, "/Shot.png", new ProgressListener()));
        }

        [Fact]
        public void ChunkedUpload_SendsThreePiecesInOneSession()
        {
            // Pieces of 16777216 bytes split this size into two full pieces and 10 bytes for a
            // third.
            var capture = Capture(2 * 16777216 + 10);
            var listener = new ProgressListener();

            var link = Upload(capture, "/Movie.mp4", listener);

            Assert.Equal(File.ReadAllBytes(capture), File.ReadAllBytes(Path.Combine(_drive, "Movie.mp4")));
            Assert.EndsWith("/Movie.mp4", link);
            // The first piece is just under half of the 33554442 bytes, and the reports are
            // expected to be 49 and then 100.
            Assert.Equal(new[] { 49, 100 }, listener.Reports);
        }

        [Fact]
        public void UploadFolder_IsFoundOrCreatedOnlyForANewUser()
        {
            // A missing path gives null at once (no retry prompt), also when wrapped by .Result.
            Assert.Null(DropboxApi.GetMetadata("/ObsaDex"));

            var preferences = PreferencesManager.Preferences;
            preferences.UserId = "u1";
            preferences.PreviousUsers.Add("u1");
            // A user listed among the previous users gets no folder: false is returned and nothing
            // is created on the drive.
            Assert.False(DropboxApi.CreateAndSelectObsaDexFolder());
            Assert.False(Directory.Exists(Path.Combine(_drive, "ObsaDex")));

            preferences.PreviousUsers.Clear();
            // Once the user is no longer a previous user, the folder is created and selected.
            Assert.True(DropboxApi.CreateAndSelectObsaDexFolder());
            Assert.True(Directory.Exists(Path.Combine(_drive, "ObsaDex")));
            // The selected path is stored in lower case although the folder's name is "ObsaDex".
            Assert.Equal("/obsadex", preferences.UploadFolderPath);

            preferences.UploadFolderPath = "/";
            preferences.PreviousUsers.Add("u1");
            // With the folder already there, the call finds it, returns true and resets the path
            // that was changed to "/".
            Assert.True(DropboxApi.CreateAndSelectObsaDexFolder());
            Assert.Equal("/obsadex", preferences.UploadFolderPath);
            // Only one ObsaDex folder exists at the root, so the second call did not make a
            // duplicate.
            Assert.Equal(new[] { "ObsaDex" }, DropboxApi.GetRootFolders().Select(folder => folder.Name));
        }
    }
}

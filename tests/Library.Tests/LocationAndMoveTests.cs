/*
 * Exercises the cloud folder detector, the library mover and the fallback change notifier against
 * the fakes and real temporary folders. The detector test supplies environment paths, file
 * contents and registry values through mocks and checks the folder for each location type. It then
 * checks a broken settings file after the cache is cleared. The mover tests reach the private
 * DoMove through reflection and judge success, partial failure and refused preparation by folder
 * contents and the store's directory. The notifier test runs the notifier on its own dispatcher
 * thread and counts the notifications that file writes cause.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using Library.LibraryLocation;
using Library.Moving;
using Microsoft.Win32;
using Moq;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities.Wrappers;
using Xunit;

namespace Library.Tests
{
    public class LocationAndMoveTests
    {
        [Fact]
        public void CloudDetector_FindsEachServicesFolder()
        {
            var environment = new Mock<IEnvironment>();
            environment.Setup(e => e.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).Returns("/local");
            environment.Setup(e => e.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Returns("/roaming");
            environment.Setup(e => e.GetEnvironmentVariable("OneDriveCommercial", EnvironmentVariableTarget.User)).Returns("/home/u/OneDrive - Work");
            var files = new FakeFileAccessor();
            // One settings file holds both a personal and a business entry; each location type
            // must pick out its own path.
            files.Files[Path.Combine("/roaming", @"Dropbox\info.json")] = "{\"personal\":{\"path\":\"/home/u/Dropbox\"},\"business\":{\"path\":\"/home/u/Dropbox (Work)\"}}";
            files.Files[Path.Combine("/local", @"Box Sync\sync_root_folder.txt")] = "/home/u/Box";
            // The mock answers GetValue only for the UserSyncRoots key of the second subkey, using
            // the middle part of that subkey's name as the value name; any other call gets Moq's
            // default.
            const string syncRoots = @"Software\Microsoft\Windows\CurrentVersion\Explorer\SyncRootManager\";
            var registry = new Mock<IRegistryKeyWrapper>();
            registry.Setup(r => r.KeyExists(RegistryHive.LocalMachine, RegistryView.Registry64, syncRoots)).Returns(true);
            registry.Setup(r => r.GetSubKeyNames(RegistryHive.LocalMachine, RegistryView.Registry64, syncRoots)).Returns(new[] { "OneDrive!x", "iCloudDrive!S-1-5-21!Account" });
            registry.Setup(r => r.GetValue(RegistryHive.LocalMachine, RegistryView.Registry64, Path.Combine(syncRoots, "iCloudDrive!S-1-5-21!Account", "UserSyncRoots"), "S-1-5-21", string.Empty)).Returns("/home/u/iCloudDrive");
            var detector = new CloudLibraryDetector(environment.Object, files, registry.Object);

            Assert.Equal("/home/u/Dropbox", detector.GetFolderPath(LocationType.DropboxPersonal));
            Assert.Equal("/home/u/Dropbox (Work)", detector.GetFolderPath(LocationType.DropboxBusiness));
            Assert.Equal("/home/u/Box", detector.GetFolderPath(LocationType.Box));
            Assert.Equal("/home/u/OneDrive - Work", detector.GetFolderPath(LocationType.OneDriveBusiness));
            Assert.Equal("/home/u/iCloudDrive", detector.GetFolderPath(LocationType.ICloud));
            // No source is set up for this type, so the detector is expected to return an empty
            // string, not null.
            Assert.Equal("", detector.GetFolderPath(LocationType.GoogleDrive));

            // ClearCachedPaths comes before the lookup so the path is read again from the now
            // unparseable file, which must give an empty result.
            files.Files[Path.Combine("/roaming", @"Dropbox\info.json")] = "{ not json";
            detector.ClearCachedPaths();
            Assert.Equal("", detector.GetFolderPath(LocationType.DropboxPersonal));
        }

        /// <summary>
        /// Builds a mover over a store pointing at from, with a handler that agrees to prepare the
        /// move. The returned delegate runs DoMove(from, to) and can be called more than once, and
        /// the handler mock can be reconfigured between calls.
        /// </summary>
        private static (FakeStore store, Mock<IOpenLibraryFileHandler> handler, Func<bool> move) Mover(string from, string to)
        {
            var store = new FakeStore { LibraryDirectory = from };
            var handler = new Mock<IOpenLibraryFileHandler>();
            handler.Setup(h => h.PrepareLibraryMove()).Returns(true);
            var mover = new LibraryMover(new FakeFileOperationFactory(), handler.Object, store, new FakeDirectory(), new Mock<SnagitCommonDotNet.Utilities.IParentWindowWrapper>().Object, null);
            // MoveLibrary asks through a WPF message box first; the move itself is DoMove.
            MethodInfo doMove = typeof(LibraryMover).GetMethod("DoMove", BindingFlags.Instance | BindingFlags.NonPublic);
            return (store, handler, () => (bool)doMove.Invoke(mover, new object[] { from, to }));
        }

        [Fact]
        public void Mover_MovesTheLibraryFilesAndMetadataAndPointsTheStoreThere()
        {
            using (var from = new LibraryFolder())
            using (var to = new LibraryFolder())
            {
                // A subfolder inside the metadata folder checks that folders move along with the
                // files.
                Directory.CreateDirectory(Path.Combine(from.Path, ".metadata", "App"));
                // Empties the destination, because File.Move throws when a same-named file already
                // exists at the target.
                foreach (string file in Directory.GetFiles(to.Path)) File.Delete(file);
                var (store, handler, move) = Mover(from.Path, to.Path);

                Assert.True(move());

                Assert.True(File.Exists(to.File("clip.mp4")) && File.Exists(to.File("Screen shot.png")));
                Assert.True(Directory.Exists(Path.Combine(to.Path, ".metadata", "App")));
                // Only notes.txt stays behind, and the source folder itself still exists after the
                // move.
                Assert.Equal(new[] { from.File("notes.txt") }, Directory.GetFileSystemEntries(from.Path));
                Assert.Equal(to.Path, store.LibraryDirectory);
                handler.Verify(h => h.RestoreSavedTrayItems(from.Path));
            }
        }

        [Fact]
        public void Mover_OnFailure_MovesFinishedItemsBackAndKeepsTheOldFolder()
        {
            using (var from = new LibraryFolder())
            using (var to = new LibraryFolder())
            {
                foreach (string file in Directory.GetFiles(to.Path)) File.Delete(file);
                // The file operation fails on a file named locked and moves it last, so the other
                // files have already reached the destination when the move fails.
                File.WriteAllText(from.File("locked.png"), "in use");
                var (store, handler, move) = Mover(from.Path, to.Path);

                Assert.False(move());

                // A failed move leaves the store pointing at the old folder.
                Assert.Equal(from.Path, store.LibraryDirectory);
                // The move back may finish after DoMove returns, so the test polls up to 50 times
                // at 100 ms, about five seconds, before asserting that the destination is empty.
                for (int wait = 0; wait < 50 && Directory.GetFiles(to.Path).Length > 0; wait++) Thread.Sleep(100);
                Assert.Empty(Directory.GetFiles(to.Path));
                Assert.True(File.Exists(from.File("clip.mp4")));

                // With preparation refused, DoMove returns false and the files stay where they
                // are.
                handler.Setup(h => h.PrepareLibraryMove()).Returns(false);
                Assert.False(move());
                Assert.True(File.Exists(from.File("clip.mp4")));
            }
        }

        /// <summary>
        /// Starts the notifier on a dispatcher thread, as on the UI thread, writes two files into
        /// the library and returns how often the store was told.
        /// </summary>
        private static int NotificationsAfterWrites(LibraryStoreStatus status)
        {
            using (var folder = new LibraryFolder())
            {
                // Status decides the outcome: the caller expects notifications under
                // DisabledFallback and none under EnabledFullFunctionality.
                var store = new FakeStore { LibraryDirectory = folder.Path, Status = status };
                LibraryStoreFallbackChangeNotifier notifier = null;
                var ready = new ManualResetEventSlim();
                // The notifier is created and started on a thread that then runs a dispatcher
                // loop. ready keeps the test from writing files until StoreDirectoryChanged has
                // run, and IsBackground stops the looping thread from keeping the process alive.
                var thread = new Thread(() =>
                {
                    notifier = new LibraryStoreFallbackChangeNotifier(store);
                    notifier.StoreDirectoryChanged();
                    ready.Set();
                    Dispatcher.Run();
                }) { IsBackground = true };
                thread.Start();
                ready.Wait();

                File.WriteAllText(folder.File("new.png"), "1");
                File.WriteAllText(folder.File("new2.png"), "2");
                // Waits up to 40 polls of 100 ms for the first notification; under full index
                // status the loop runs out and zero is returned.
                for (int wait = 0; wait < 40 && store.Notifications == 0; wait++) Thread.Sleep(100);

                // Disposed before the using block deletes the watched folder.
                notifier.Dispose();
                return store.Notifications;
            }
        }

        [Fact]
        public void FallbackNotifier_NotifiesOfFolderChangesUnlessTheIndexIsFull()
        {
            // Each call uses its own folder, store and thread, so the two counts are independent.
            Assert.NotEqual(0, NotificationsAfterWrites(LibraryStoreStatus.DisabledFallback));
            Assert.Equal(0, NotificationsAfterWrites(LibraryStoreStatus.EnabledFullFunctionality));
        }
    }
}

/*
 * Registers the library's service implementations with the shared dependency container, or
 * registers a mock store interop for test setups. The store and the manager are first registered
 * with RegisterSingleton and then mapped to the interfaces they serve, so each of those interfaces
 * is tied to that registration rather than to a separate one. RegisterLibraryDependencies must run
 * before any of these interfaces are resolved.
 */
using System.Diagnostics.CodeAnalysis;

using Library.LibraryLocation;
using Library.LibraryRestore;
using Library.Moving;
using Library.UI;
using Library.UI.LibraryLocation;
using Library.WindowsSearch;

using Moq;

using static ObsaDex.DependencyInjection.Dependency;

namespace Library
{
    /// <summary>
    /// Implements the Dependency Injection for Library
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class DependencyInjection
    {
        /// <summary>
        /// Register all Library dependencies.
        /// </summary>
        public static void RegisterLibraryDependencies()
        {
            DependencyContainer.RegisterType<ICloudLibraryDetector, CloudLibraryDetector>();
            DependencyContainer.RegisterType<ICloudIconProvider, CloudIconProvider>();

            DependencyContainer.RegisterType<ILibraryLocationFactory, LibraryLocationFactory>();

            DependencyContainer.RegisterType<ILibraryLocation, LibraryLocationHandler>();
            DependencyContainer.RegisterType<ILibraryRestore, LibraryRestoreHandler>();

            DependencyContainer.RegisterType<ILibraryLocationUI, LibraryLocationUI>();

            DependencyContainer.RegisterSingleton<LibraryStore>();
            // Both store interfaces map to the LibraryStore registered with RegisterSingleton just
            // above.
            DependencyContainer.RegisterMapping<ILibraryStore, LibraryStore>();
            DependencyContainer.RegisterMapping<ILibraryStoreInterop, LibraryStore>();

            DependencyContainer.RegisterSingleton<LibraryManager>();
            DependencyContainer.RegisterMapping<ILibraryManager, LibraryManager>();
            // The manager is the store's change notifier, so the tree follows the folder and status.
            DependencyContainer.RegisterMapping<ILibraryStoreChangeNotifier, LibraryManager>();

            DependencyContainer.RegisterType<ILibraryMover, LibraryMover>();
            DependencyContainer.RegisterType<IFileOperationWrapperFactory, FileOperationWrapperFactory>();
        }

        /// <summary>
        /// Register all Library Mock dependencies.
        /// </summary>
        public static void RegisterMockLibraryDependencies()
        {
            // Mock.Of gives a Moq object whose members return default values, so callers of the
            // interop get no real store behaviour.
            DependencyContainer.RegisterInstance<ILibraryStoreInterop>(Mock.Of<ILibraryStoreInterop>());
        }
    }
}

/*
 * Sets up the process-wide dependency container and fills it. Initialize is the normal entry
 * point: it creates the container only if none exists and then runs RegisterCommon. InitializeMock
 * is for tests: it registers a few real wrappers and puts Moq mocks in place of UI, logging,
 * coachmark and registry services. Many services are registered once as a concrete singleton and
 * then mapped to one or more interfaces, including interop interfaces. The InternalsVisibleTo
 * attributes open this assembly's internal members to the listed test and tool assemblies.
 */
using System.Runtime.CompilerServices;
using ObsaDex.DependencyInjection;
using ObsaDex.DependencyInjection.DryIoc;
using Moq;
using SnagitCommonDotNet.About;
using SnagitCommonDotNet.TORLATIX;
using SnagitCommonDotNet.ProgramOutput;
using SnagitCommonDotNet.FeatureSwitch;
using SnagitCommonDotNet.IdentityIntegration;
using SnagitCommonDotNet.IUE;
using SnagitCommonDotNet.IUE.Coachmarks;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Outputs;
using SnagitCommonDotNet.Outputs.Contexts;
using SnagitCommonDotNet.OCR;
using SnagitCommonDotNet.Updater;
using SnagitCommonDotNet.Progress;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.ShareHistory;
using SnagitCommonDotNet.Settings;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Utilities.Wrappers;
using SnagitCommonDotNet.VideoFromImages;
using Identity.Product.UI.Interfaces;
using Identity.Product.Services.Interfaces;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Survey;
using SnagitCommonDotNet.Survey.Utils;
using SnagitCommonDotNet.RenderedImage;
using SystemInterface.IO;
using SystemWrapper.IO;
using SnagitCommonDotNet.OfflineActivation;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Commands;
using ObsaDex.ExtensibilityFramework.Plugins;
using TorroTro;


[assembly: InternalsVisibleTo("ShareOverSlackTest")]
[assembly: InternalsVisibleTo("Screencast.MediaEngineVideoContainerSinkTest")]
[assembly: InternalsVisibleTo("ClipboardToolTest")]
[assembly: InternalsVisibleTo("SnagitCommonDotNetTest")]
[assembly: InternalsVisibleTo("SnagitCommonDotNetTest_x64")]
[assembly: InternalsVisibleTo("SnagitLicensingTests")]
[assembly: InternalsVisibleTo("SnagitLicensingTests_x64")]
[assembly: InternalsVisibleTo("UplinkTest")]
[assembly: InternalsVisibleTo("CaptureTool")]
namespace SnagitCommonDotNet.Utilities
{
   /// <summary>
   /// Container initializer
   /// </summary>
   public static class DependencyInjection
   {
      /// <summary>
      /// Creates the container if it doesn't already exist
      /// </summary>
      public static void CreateContainer()
      {
         // Because of this null check, later calls keep the first container and everything already
         // registered in it.
         if (Dependency.DependencyContainer == null)
            Dependency.DependencyContainer = new DryIocContainerAdapter();
      }

      /// <summary>
      /// Initializes the container (only if it doesn't already exist)
      /// </summary>
      public static void InitializeContainer()
      {
         // Currently just delegates to CreateContainer.
         CreateContainer();
      }

      /// <summary>
      /// Initializes the DI Container adapter and sets Dependency.DependencyContainer to the new adapter. 
      /// This prevents this method from being called multiple times instantiating multiple containers.
      /// It is currently safe to call this in a DLL, really should be called by whatever exe gets loaded 
      /// first but we have no way of guaranteeing that. This will remain this way until we get to the point
      /// where we create mock containers for testing and plan to completely redo all this.
      /// </summary>
      public static void Initialize()
      {
         InitializeContainer();
         // RegisterCommon runs on every call, even when the container already existed, so calling
         // Initialize twice registers the same services into the same container again.
         RegisterCommon(Dependency.DependencyContainer);
      }

      /// <summary>
      /// Does an explicit common registration
      /// </summary>
      /// <param name="container">The container to add registrations to</param>
      public static void RegisterCommon(IDependencyContainer container)
      {
         // The container is a parameter, so this method can fill any IDependencyContainer, not
         // only the global one. RegisterType lines register a type mapping on its own, while
         // RegisterSingleton lines mark an implementation as shared.
         container.RegisterType<ICultureRetriever, CultureRetriever>();
         container.RegisterType<IProgressBar, ProgressBar>();
         container.RegisterType<IReleaseNotesDialogFactory, ReleaseNotesDialogFactory>();
         container.RegisterType<IDialogService, DialogServiceWrapper>();
         container.RegisterType<IServerEnvironmentManager, ServerEnvironmentManager>();
         container.RegisterSingleton<IUrlParserInterop, UrlParserInterop>();
         // The concrete type is registered as itself, so ProgramOutputManager is requested by its
         // class rather than through an interface.
         container.RegisterSingleton<ProgramOutputManager, ProgramOutputManager>();
         container.RegisterSingleton<AboutDialogViewModel>();
         container.RegisterMapping<IAboutDialog, AboutDialogViewModel>();
         container.RegisterType<TorroTro.IUpdater, TorroTro.Updater>();
         container.RegisterType<ITask, TaskService>();
         // UpdaterViewModel needs to be a singleton for our component test harness. For some reason two instances
         // of it get created in testing and when the one not tested with runs it causes an exception with the WPF
         // ManualResetEvent. The part that causes issue is when the updater view model - but testing of updater
         // requires this to use the test instance.
         container.RegisterSingleton<UpdaterViewModel>();
         // These three mappings all name the UpdaterViewModel registered just above, so each
         // mapping comes after the concrete registration it refers to.
         container.RegisterMapping<IUpdaterViewModel, UpdaterViewModel>();
         container.RegisterMapping<IProductUpdateNotifier, UpdaterViewModel>();
         container.RegisterMapping<IUpdaterInterop, UpdaterViewModel>();
         container.RegisterSingleton<SupportedLanguageProvider>();
         container.RegisterMapping<ISupportedLanguageProvider, SupportedLanguageProvider>();
         container.RegisterSingleton<TaskbarManagerWrapper>();
         // The same pattern repeats from here on: a concrete singleton registration first, then
         // one or more interface mappings onto it. The Interop interfaces sit next to the managed
         // ones.
         container.RegisterMapping<ITaskbarManager, TaskbarManagerWrapper>();
         container.RegisterSingleton<OutputManager>();
         container.RegisterMapping<IOutputManager, OutputManager>();
         container.RegisterMapping<IOutputManagerInterop, OutputManager>();
         container.RegisterSingleton<Outputter>();
         container.RegisterMapping<IOutputter, Outputter>();
         container.RegisterMapping<IOutputterInterop, Outputter>();
         container.RegisterSingleton<ParentWindowWrapper>();
         container.RegisterMapping<IParentWindowWrapper, ParentWindowWrapper>();
         container.RegisterMapping<IParentWindowWrapperInterop, ParentWindowWrapper>();
         container.RegisterSingleton<ILicensingInterop, SubscriptionExhibitor>();
         container.RegisterType<IMaintenanceInfoCache, MaintenanceSubscriptionInfoCache>();
         container.RegisterSingleton<PluginContext>();
         container.RegisterMapping<IPluginContext, PluginContext>();
         container.RegisterSingleton<PluginSignInContext>();
         // Mappings can target a closed generic interface; here the sign-in context is exposed for
         // OAuthAuthenticationInfo specifically.
         container.RegisterMapping<ISignInContext<OAuthAuthenticationInfo>, PluginSignInContext>();
         container.RegisterMapping<IPluginSignInContext, PluginSignInContext>();
         container.RegisterMapping<ISignInContextInterop, PluginSignInContext>();
         container.RegisterSingleton<IdentitySignInContext>();
         container.RegisterMapping<IIdentitySignInContext, IdentitySignInContext>();
         container.RegisterSingleton<ProtocolContext>();
         container.RegisterMapping<IProtocolContext, ProtocolContext>();
         container.RegisterMapping<IProtocolContextInterop, ProtocolContext>();
         container.RegisterType<IUserAction, IdentityActionResponder>();
         container.RegisterType<IContentProvider, IdentityContentProvider>();
         container.RegisterType<IAccountListener, IdentityListener>();
         // The identity model, service and lease handler are singletons, while the responders and
         // listener around them are plain type registrations.
         container.RegisterSingleton<IIdentityModel, IdentityModel>();
         container.RegisterSingleton<IIdentityService, IdentityService>();
         container.RegisterSingleton<IIdentityLeaseExpirationHandler, IdentityLeaseExpirationHandler>();
         container.RegisterType<IIdentityStartup, IdentityStartup>();
         container.RegisterType<ITrialManager, IdentityTrialResponder>();
         container.RegisterSingleton<IUnlocker, IdentityUnlockResponder>();
         container.RegisterType<IIdentityInterop, IdentityInterop>();
         container.RegisterSingleton<SharingStateViewModel>();
         container.RegisterMapping<ISharingStateInterop, SharingStateViewModel>();
         container.RegisterSingleton<IRegistryConfig, RegistryConfigImpl>();
         container.RegisterType<IRegistryKeyWrapper, RegistryKeyWrapper>();
         container.RegisterSingleton<DotNetToaster>();
         container.RegisterMapping<IToaster, DotNetToaster>();
         container.RegisterMapping<IToasterInterop, DotNetToaster>();
         container.RegisterSingleton<DotNetShareHistory>();
         container.RegisterMapping<IShareHistory, DotNetShareHistory>();
         container.RegisterMapping<IShareHistoryInterop, DotNetShareHistory>();
         container.RegisterSingleton<PowerOptions>();
         container.RegisterMapping<IPowerOptions, PowerOptions>();
         // The namespace prefix selects the IDirectory from Utilities.Wrappers among the imported
         // namespaces.
         container.RegisterType<Wrappers.IDirectory, SafeDirectory>();
         container.RegisterSingleton<ISnagitPaths, SnagitPaths>();
         container.RegisterSingleton<IThreadSafeFeatureProvider, ThreadSafeFeatureProvider>();
         container.RegisterType<IOutputIdProvider, OutputIdProvider>();
         container.RegisterType<IFileAccessor, FileAccessor>();
         container.RegisterType<IFontUtils, FontUtils>();
         container.RegisterType<IWindowUtil, WindowUtil>();
         container.RegisterType<IEnvironment, EnvironmentWrapper>();
         // Requests for IDateTime get DateTimeWrapper, which passes straight through to the system
         // clock.
         container.RegisterType<IDateTime, DateTimeWrapper>();
         container.RegisterSingleton<IDotNetAppUtils, CommonAppUtils>();
         container.RegisterSingleton<IFile, FileWrap>();
         container.RegisterSingleton<MessageBoxFactory>();
         container.RegisterMapping<IMessageBoxFactory, MessageBoxFactory>();
         container.RegisterMapping<IMessageBoxFactoryInterop, MessageBoxFactory>();
         container.RegisterSingleton<VideoFromImagesViewModel>();
         container.RegisterMapping<IVideoFromImagesInterop, VideoFromImagesViewModel>();
         // This is an open generic registration, so a single line covers every closed type
         // ISerializer<T>, and the settings serializer on the next line works the same way.
         container.RegisterSingleton(typeof(ISerializer<>), typeof(SerializerWrapper<>));
         container.RegisterSingleton(typeof(ISettingsSerializer<>), typeof(SettingsSerializer<>));
         container.RegisterSingleton<AppSettingsProvider>();
         container.RegisterMapping<IAppSettingsProvider, AppSettingsProvider>();
         container.RegisterMapping<IAppSettingsProviderInterop, AppSettingsProvider>();
         // The type is written in full because its class name matches its namespace,
         // OfflineActivation.
         container.RegisterSingleton<IOfflineActivation, OfflineActivation.OfflineActivation>();
         container.RegisterType<ICommonMessageLogger, CommonMessageLogger>();
         container.RegisterSingleton<SurveyPersistence>();
         container.RegisterMapping<ISurveyPersistence, SurveyPersistence>();
         container.RegisterSingleton<LocalSettings>();
         container.RegisterMapping<ILocalSettings, LocalSettings>();
         container.RegisterSingleton<UserAnalytics>();
         container.RegisterMapping<IUserAnalytics, UserAnalytics>();
         container.RegisterSingleton<WebApi>();
         container.RegisterMapping<IWebApi, WebApi>();
         container.RegisterSingleton<SurveyLoader>();
         container.RegisterMapping<ISurveyLoader, SurveyLoader>();
         container.RegisterSingleton<SurveyWindowVm>();
         container.RegisterMapping<ISurveyWindowVm, SurveyWindowVm>();
         container.RegisterType<IRedirectUrl, RedirectUrl>();
         container.RegisterType<IRedirect, RedirectLauncher>();
         container.RegisterType<IFeatureSwitch, FeatureSwitchManager>();
         container.RegisterType<ISubscriptionViewModelFactory, SubscriptionViewModelFactory>();
         container.RegisterSingleton<IOcr, Ocr>();
         // MsOcr and TorlatixFreOcr get no interface mapping, so they can be resolved only by their
         // concrete types.
         container.RegisterSingleton<MsOcr>();
         container.RegisterSingleton<TorlatixFreOcr>();
         container.RegisterType<IOcrFactory, OcrFactory>();
         container.RegisterType<IOcrTextFinder, MsOcrTextFinder>();
         container.RegisterType<IImageHelper, ImageHelper>();
         // The coachmark manager is exposed both as ICoachmarkManager and through an interop
         // interface, while the messenger is mapped only to its interop interface.
         container.RegisterSingleton<CoachmarkManager>();
         container.RegisterMapping<ICoachmarkManager, CoachmarkManager>();
         container.RegisterMapping<ICoachmarkManagerInterop, CoachmarkManager>();
         container.RegisterSingleton<CoachMarkConstants>();
         container.RegisterMapping<ICoachMarkConstants, CoachMarkConstants>();
         container.RegisterSingleton<CoachmarkAnalytics>();
         container.RegisterMapping<ICoachmarkAnalytics, CoachmarkAnalytics>();
         container.RegisterSingleton<CoachmarkMessenger>();
         container.RegisterMapping<ICoachmarkMessengerInterop, CoachmarkMessenger>();
         container.RegisterSingleton<OnboardingWindowVm>();
         container.RegisterMapping<IOnboardingWindowVm, OnboardingWindowVm>();
         container.RegisterSingleton<SpotlightVm>();
         container.RegisterMapping<ISpotlightVm, SpotlightVm>();
         container.RegisterType<IUpdaterUtils, UpdaterUtils>();
         container.RegisterSingleton<ICommandStore, CommandStoreImpl>();
         container.RegisterSingleton<CommandHistory>();
         // This is the last registration; code that resolves any other type needs it registered
         // elsewhere.
         container.RegisterMapping<ICommandHistory, CommandHistory>();
      }

      /// <summary>
      /// Initializes a new mock DI Container. This should only be used for unit tests.
      /// </summary>
      public static void InitializeMock()
      {
         // Like Initialize, this reuses an existing container, so these test registrations go into
         // whatever container is already there.
         InitializeContainer();

         // These first registrations are the same real wrappers that RegisterCommon uses, so tests
         // get real culture, clock, file-system, environment and path behavior.
         Dependency.DependencyContainer.RegisterType<ICultureRetriever, CultureRetriever>();
         Dependency.DependencyContainer.RegisterType<IDateTime, DateTimeWrapper>();
         Dependency.DependencyContainer.RegisterType<Wrappers.IDirectory, SafeDirectory>();
         Dependency.DependencyContainer.RegisterType<IEnvironment, EnvironmentWrapper>();
         Dependency.DependencyContainer.RegisterType<IFeatureSwitch, FeatureSwitchManager>();
         Dependency.DependencyContainer.RegisterSingleton<IFile, FileWrap>();
         Dependency.DependencyContainer.RegisterType<IFileAccessor, FileAccessor>();
         Dependency.DependencyContainer.RegisterSingleton(typeof(ISerializer<>), typeof(SerializerWrapper<>));
         Dependency.DependencyContainer.RegisterSingleton(typeof(ISettingsSerializer<>), typeof(SettingsSerializer<>));
         Dependency.DependencyContainer.RegisterSingleton<ISnagitPaths, SnagitPaths>();
         Dependency.DependencyContainer.RegisterType<IWindowUtil, WindowUtil>();
         // Mock.Of creates loose Moq mocks whose members return default values. RegisterInstance
         // hands out that same object for every request.
         Dependency.DependencyContainer.RegisterInstance<ICoachmarkManager>(Mock.Of<ICoachmarkManager>());
         Dependency.DependencyContainer.RegisterInstance<ICommonMessageLogger>(Mock.Of<ICommonMessageLogger>());
         Dependency.DependencyContainer.RegisterInstance<IMessageBoxFactory>(Mock.Of<IMessageBoxFactory>());
         Dependency.DependencyContainer.RegisterInstance<IParentWindowWrapper>(Mock.Of<IParentWindowWrapper>());
         // Only the services listed in this method are available after InitializeMock; anything
         // else that RegisterCommon would add stays unregistered.
         Dependency.DependencyContainer.RegisterInstance<IRegistryConfig>(Mock.Of<IRegistryConfig>());
      }
   }
}

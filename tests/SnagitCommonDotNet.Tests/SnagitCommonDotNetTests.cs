/*
 * Tests for the shared library's features. Most of them build real objects over a fresh temporary
 * settings folder from TempPaths and replace outside services with Moq mocks. Tests that need the
 * library's static Dependency container install a DryIoc container before acting and reset it to
 * null in Dispose, which is why parallel runs are turned off below. The registry tests delete
 * their key path after use, and the first one also deletes it before, so values do not carry over
 * between runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Identity.Product.Services.Model;
using Moq;
using ObsaDex.DependencyInjection;
using ObsaDex.DependencyInjection.DryIoc;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.ExtensibilityFramework.Plugins.Import;
using SnagitBA.Localization;
using SnagitCommonDotNet.EffectVms;
using SnagitCommonDotNet.FeatureSwitch;
using SnagitCommonDotNet.IdentityIntegration;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.OCR;
using SnagitCommonDotNet.ProgramOutput;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Outputs;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Settings;
using SnagitCommonDotNet.Survey.Model;
using SnagitCommonDotNet.Survey.Utils;
using SnagitCommonDotNet.TORLATIX;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Utilities.Wrappers;
using Xunit;

// The library keeps one process-wide container, so tests that set it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnagitCommonDotNet.Tests
{
    /// <summary>
    /// The user settings folder of the tests, a fresh one each time.
    /// </summary>
    internal sealed class TempPaths : ISnagitPaths, IDisposable
    {
        /// <summary>
        /// A GUID in N format gives each instance its own root under the temp folder, so tests
        /// never see one another's files. This class creates no directory itself.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "snagitcommon-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Several paths below share one folder, and the identity cache sits inside the user
        /// settings folder, so the single recursive delete in Dispose removes all of them.
        /// </summary>
        public string UserSettingsDirectory => Path.Combine(_root, "26");
        public string AppDataRoamingSnagitDirectory => Path.Combine(_root, "roaming");
        public string IdentityCacheDirectory => Path.Combine(UserSettingsDirectory, "IdentityCache");
        public string OutputInstallRootDirectory => Path.Combine(_root, "outputs");
        public string OutputInstallDirectory => OutputInstallRootDirectory;
        public string DefaultOutputsDirectory => OutputInstallRootDirectory;
        public string DefaultTemplatesDirectory => Path.Combine(_root, "templates");
        public string UserTemplatesDirectory => DefaultTemplatesDirectory;
        public string CustomFontsDirectory => Path.Combine(_root, "fonts");
        /// <summary>
        /// A new array is built on each read, and its one old settings folder sits under the same
        /// root.
        /// </summary>
        public IReadOnlyCollection<string> OldSettingsDirectories => new[] { Path.Combine(_root, "25") };

        public void Dispose()
        {
            // The root exists only if something wrote to it, hence the check before the recursive
            // delete.
            if (System.IO.Directory.Exists(_root))
                System.IO.Directory.Delete(_root, true);
        }
    }

    /// <summary>
    /// Date source whose Now equals Today, that is midnight of the set day. Tests move time forward
    /// by assigning Today.
    /// </summary>
    internal sealed class FixedDate : IDateTime
    {
        public DateTime Now => Today;
        public DateTime Today { get; set; }
        public DateTime MinValue => DateTime.MinValue;
        public bool TryParse(string s, out DateTime result) => DateTime.TryParse(s, out result);
    }

    public class RegistryConfigTests
    {
        [Fact]
        public void WritesReachAKeyThatDidNotExistAndReadsFallBackToTheDefaults()
        {
            // Deleting the version key first makes the reads below return the built-in defaults
            // instead of values left by an earlier run.
            var registry = new RegistryConfigImpl(new RegistryKeyWrapper());
            registry.Delete(RegistryKeyPath.SnagitVersion);

            // On a missing key, UITheme reads 1 and the disclosure flag reads false.
            Assert.Equal(1, registry.GetValue(IntItem.UITheme));
            Assert.False(registry.GetValue(BoolItem.TrackingDisclosureShown));

            // These writes must recreate the deleted key; reading them back proves they landed.
            registry.SetValue(StringItem.PreviousSnagitVersion, "25.2");
            registry.SetValue(BoolItem.TrackingDisclosureShown, true);

            Assert.Equal("25.2", registry.GetValue(StringItem.PreviousSnagitVersion));
            Assert.True(registry.GetValue(BoolItem.TrackingDisclosureShown));
            // Deleting again keeps these values from leaking into later runs or other tests.
            registry.Delete(RegistryKeyPath.SnagitVersion);
        }

        [Fact]
        public void ServerEnvironmentIsKeptInTheRegistryAndPicksTheRedirectHost()
        {
            var registry = new RegistryConfigImpl(new RegistryKeyWrapper());
            var environment = new ServerEnvironmentManager(registry);

            // The environment is stored through the registry config, and the redirect URL below
            // reads it to pick the stage host.
            environment.SetServerEnvironment(ServerEnvironment.Stage);
            Assert.Equal(ServerEnvironment.Stage, environment.GetServerEnvironment());

            Uri uri = new RedirectUrl(new SupportedLanguageProvider(), environment).FromTarget("tsprivacy");
            Assert.Equal("stage.vendor.example", uri.Host);
            Assert.Contains("target=tsprivacy", uri.Query);
            // AppendParameter joins the new pair onto the existing query with an ampersand.
            Assert.Contains("&a=1", new RedirectUrl(new SupportedLanguageProvider(), environment).AppendParameter(uri, "a", "1").Query);
            registry.Delete(RegistryKeyPath.SnagitVersion);
        }
    }

    public class FeatureSwitchTests
    {
        /// <summary>
        /// In-memory switch store in which a name that was never set reads as off.
        /// </summary>
        private sealed class Controller : IFeatureSwitchController
        {
            public readonly Dictionary<string, bool> Switches = new Dictionary<string, bool>();
            public bool IsFeatureEnabled(string featureName) => Switches.TryGetValue(featureName, out bool on) && on;
            public void SetFeatureSwitchEnabled(string featureName, bool enabled) => Switches[featureName] = enabled;
        }

        [Fact]
        public void TheMicrosoftOcrSwitchPicksTheOcrEngine()
        {
            var controller = new Controller();
            var featureSwitch = new FeatureSwitchManager(controller, null);
            // The factory holds both engines and chooses one at each call from the current switch,
            // because the same factory returns different types before and after the switch
            // changes.
            var factory = new OcrFactory(featureSwitch, new MsOcr(), new TorlatixFreOcr(new FileAccessor()));

            // With no switch set, TorlatixFreOcr is the engine returned.
            Assert.IsType<TorlatixFreOcr>(factory.GetOcrEngine());

            featureSwitch.SetFeatureSwitchEnabled(SwitchedFeature.FEATURE_MICROSOFT_OCR, true);

            // The manager writes through to the controller under the constant's string name.
            Assert.True(controller.Switches["FEATURE_MICROSOFT_OCR"]);
            Assert.IsType<MsOcr>(factory.GetOcrEngine());
        }
    }

    public class SurveyTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder; Dispose
        /// also clears the static container set in the answer test.
        /// </summary>
        private readonly TempPaths _paths = new TempPaths();

        public void Dispose()
        {
            Dependency.DependencyContainer = null;
            _paths.Dispose();
        }

        [Fact]
        public void TheShippedSurveyLoadsWithItsAnalyticsIds()
        {
            // Loads the bundled survey file; Single requires exactly one survey for the given
            // flag.
            Survey.Model.Survey survey = new SurveyLoader().LoadSurveys("JtbdSurvey.json", true).Single();

            Assert.Equal("jtbd-main-use", survey.Id);
            Assert.Equal(4, survey.Answers.Length);
            Assert.Equal("custom property 12", survey.UserAnalyticsQuestionId);
            Assert.Equal("explain", survey.AnswersUserAnalytics[0]);
        }

        [Fact]
        public void LocalizedTextReplacesEnglishOnlyWhenItMatchesAndTheModeFilters()
        {
            // English has two answers, German two and French one, so only German matches the shape
            // of the English entry.
            const string json = @"{ ""en"": [ { ""id"": ""a"", ""question"": ""Q"", ""answers"": [ ""1"", ""2"" ], ""showPaidUser"": false } ],
                                    ""de"": [ { ""id"": ""a"", ""question"": ""F"", ""answers"": [ ""eins"", ""zwei"" ] } ],
                                    ""fr"": [ { ""id"": ""a"", ""question"": ""F"", ""answers"": [ ""un"" ] } ] }";

            // German replaces the question because its answer count matches, while the English
            // text stays available in QuestionEn.
            Assert.Equal("F", SurveyLoader.ParseSurveys(json, "de", true).Single().Question);
            Assert.Equal("Q", SurveyLoader.ParseSurveys(json, "de", true).Single().QuestionEn);
            // French has one answer against the two in English, so the English question stays.
            Assert.Equal("Q", SurveyLoader.ParseSurveys(json, "fr", true).Single().Question);
            // With the flag false, the only entry (showPaidUser false) is filtered out and the
            // list is empty; with true, as above, it is kept.
            Assert.Empty(SurveyLoader.ParseSurveys(json, "en", false));
            // An entry with an empty question yields null rather than an empty list, so callers
            // must check for null.
            Assert.Null(SurveyLoader.ParseSurveys(@"{ ""en"": [ { ""id"": ""a"", ""question"": """" } ] }", "en", true));
        }

        [Fact]
        public void ATranslationWithoutAnswersKeepsTheEnglishText()
        {
            const string json = @"{ ""en"": [ { ""id"": ""a"", ""question"": ""Q"", ""answers"": [ ""1"", ""2"" ] } ],
                                    ""de"": [ { ""id"": ""a"", ""question"": ""F"" } ] }";

            // German has no answers array at all here, and the English text stays in place, just
            // as it does for a count mismatch.
            Assert.Equal("Q", SurveyLoader.ParseSurveys(json, "de", true).Single().Question);
        }

        [Fact]
        public async Task AnAnswerIsSavedLocallyThenToAnalyticsThenToTheAccount()
        {
            var model = new Mock<IIdentityModel>();
            // The profile starts with an empty survey, which the save below fills with the
            // response.
            model.SetupGet(m => m.UserData).Returns(new UserProfile { Survey = new Identity.Product.Services.Model.Survey() });
            var service = new Mock<IIdentityService>();
            service.Setup(s => s.SendSurveyAsync()).ReturnsAsync(true);
            var tracker = new Mock<ITrackerbirdController>();
            // The paths, model and service are not passed to SurveyPersistence, so they must sit
            // in the static container before SaveAnswer runs.
            var container = new DryIocContainerAdapter();
            container.RegisterInstance<ISnagitPaths>(_paths);
            container.RegisterInstance(model.Object);
            container.RegisterInstance(service.Object);
            Dependency.DependencyContainer = container;

            var files = new FileAccessor();
            var persistence = new SurveyPersistence(
                new LocalSettings(files, new SafeDirectory(), new SerializerWrapper<List<SurveyAnswer>>(files)),
                new UserAnalytics(tracker.Object), new WebApi());
            var answer = new SurveyAnswer
            {
                SurveyId = "jtbd-main-use", QuestionText = "Q", AnswerText = "Giving feedback",
                UserAnalyticsQuestionId = "custom property 12", UserAnalyticsAnswerText = "feedback", SendToApiServer = true
            };

            // Complete comes back only after the local file, the tracker and the account profile
            // have been reached, as the checks below confirm.
            Assert.Equal(AnswerSaveState.Complete, await persistence.SaveAnswer(answer));
            // The 12 matches the number in the answer's analytics id, and the value is the
            // analytics text rather than the displayed answer.
            tracker.Verify(t => t.SetCustomProperty(12, "feedback"));
            Assert.Equal("Giving feedback", model.Object.UserData.Survey.SurveyResponses.Single().AnswerText);
            // After the save, the survey id counts as answered.
            Assert.True(persistence.IsQuestionAnswered("jtbd-main-use"));
        }
    }

    public class AppSettingsTests
    {
        [Fact]
        public void SaveTellsTheOtherProcessAndLoadClampsTheTrayCount()
        {
            using (var paths = new TempPaths())
            {
                var files = new FileAccessor();
                // The serializer writes into the temporary user settings folder, where the saved
                // file is checked below.
                var serializer = new SettingsSerializer<AppSettings>(paths, new SafeDirectory(), files, new SerializerWrapper<AppSettings>(files));
                var ipc = new Mock<IIPCNotifyController>();
                var provider = new AppSettingsProvider(serializer, ipc.Object);

                provider.Load();
                provider.Settings.TrayMaxItemCount = 500;
                provider.Save();
                provider.Load();

                // 500 was saved, but loading caps the tray count at 200.
                Assert.Equal(200, provider.Settings.TrayMaxItemCount);
                Assert.True(File.Exists(Path.Combine(paths.UserSettingsDirectory, "AppSettings.json")));
                // Saving notifies the other process that the app settings changed.
                ipc.Verify(i => i.SendIPCNotify(SnagitProcess.Other, IPCNotifyWhich.ipcUpdateAppSettings, 0, It.IsAny<SendIPCNotifyParameters>()));
            }
        }
    }

    public class MessageBoxTextTests
    {
        [Fact]
        public void EachVersionMismatchMessageNamesItsOwnVersion()
        {
            // Every enum member must carry exactly one MessageBoxDescriptionAttribute, even
            // members without a Minor or Major suffix, because Single throws otherwise.
            foreach (ContextualMessageBoxType type in Enum.GetValues(typeof(ContextualMessageBoxType)))
            {
                string version = type.ToString().EndsWith("Minor") ? "Minor" : type.ToString().EndsWith("Major") ? "Major" : null;
                MessageBoxDescriptionAttribute description = (MessageBoxDescriptionAttribute) typeof(ContextualMessageBoxType)
                    .GetField(type.ToString()).GetCustomAttributes(typeof(MessageBoxDescriptionAttribute), false).Single();
                // For Minor and Major members, each resource key must contain that same word, so a
                // Minor member cannot point at a Major text.
                if (version != null)
                    Assert.All(description.ResourceKeys, key => Assert.Contains(version, key));
            }
        }
    }

    public class ProgramOutputTests
    {
        [Fact]
        public void WithoutASavedFileTheDefaultProgramsThatExistAreOfferedAndSaved()
        {
            using (var paths = new TempPaths())
            {
                var files = new FileAccessor();
                var serializer = new SettingsSerializer<List<ProgramOutputSettings>>(paths, new SafeDirectory(), files,
                    new SerializerWrapper<List<ProgramOutputSettings>>(files));
                var controller = new Mock<IProgramOutputManagerController>();
                // Only mspaint.exe is set up to exist, and the loose mock answers false for every
                // other program, so it is the only default kept.
                controller.Setup(c => c.ProgramExists("mspaint.exe")).Returns(true);

                // The fresh folder has no saved ProgramOutputs file, so the manager builds the
                // list from the defaults and writes it out.
                var manager = new ProgramOutputManager(controller.Object, null, serializer);

                Assert.Equal("mspaint.exe", Assert.Single(manager.ProgramOutputs).Executable);
                // Reading the file back shows that the filtered list was saved.
                Assert.Equal("mspaint.exe", Assert.Single(serializer.MigrateAndDeserialize("ProgramOutputs.xml")).Executable);
            }
        }
    }

    public class SerializerTests
    {
        [Fact]
        public void ALegacyFileWithAnUpperCaseExtensionIsReadAsXml()
        {
            using (var paths = new TempPaths())
            {
                System.IO.Directory.CreateDirectory(paths.UserSettingsDirectory);
                string file = Path.Combine(paths.UserSettingsDirectory, "Presets.XML");
                // The legacy file is written by hand with an upper-case .XML extension and XML
                // content.
                File.WriteAllText(file, "<?xml version=\"1.0\"?><ArrayOfString><string>Arrow</string></ArrayOfString>");

                // The file is read as XML only if the extension check ignores case.
                Assert.Equal(new List<string> { "Arrow" }, new SerializerWrapper<List<string>>(new FileAccessor()).Deserialize(file));
            }
        }
    }

    public class EffectSettingsTests
    {
        [Fact]
        public void AClonePassesItsCommandOnToItsOwnBorderAndShadow()
        {
            var edge = new EffectSettingsEdge();
            var perspective = new EffectSettingsPerspectiveShear();
            // Each clone must get its own Border and Shadow: the command set on a clone reaches
            // only that clone's children, while the originals keep null.
            var edgeClone = (EffectSettingsEdge)edge.Clone();
            var perspectiveClone = (EffectSettingsPerspectiveShear)perspective.Clone();
            var command = Mock.Of<System.Windows.Input.ICommand>();

            edgeClone.KeepControlOpenCommand = command;
            perspectiveClone.KeepControlOpenCommand = command;

            Assert.Same(command, edgeClone.Border.KeepControlOpenCommand);
            Assert.Same(command, perspectiveClone.Shadow.KeepControlOpenCommand);
            Assert.Null(edge.Border.KeepControlOpenCommand);
            Assert.Null(perspective.Shadow.KeepControlOpenCommand);
        }
    }

    public class SubscriptionReminderTests : IDisposable
    {
        private readonly TempPaths _paths = new TempPaths();
        /// <summary>
        /// A fixed day that the tests step forward by assigning Today.
        /// </summary>
        private readonly FixedDate _date = new FixedDate { Today = new DateTime(2026, 3, 1) };

        /// <summary>
        /// The container is built for each test, so the reminder cache starts empty every time, and
        /// CanShowMessage reaches the date and the cache only through it.
        /// </summary>
        public SubscriptionReminderTests()
        {
            var files = new FileAccessor();
            var container = new DryIocContainerAdapter();
            container.RegisterInstance<IDateTime>(_date);
            container.RegisterInstance<IMaintenanceInfoCache>(new MaintenanceSubscriptionInfoCache(
                new SettingsSerializer<List<MaintenanceCacheData>>(_paths, new SafeDirectory(), files, new SerializerWrapper<List<MaintenanceCacheData>>(files))));
            Dependency.DependencyContainer = container;
        }

        public void Dispose()
        {
            Dependency.DependencyContainer = null;
            _paths.Dispose();
        }

        /// <summary>
        /// Builds a subscription licence with its expiry written as yyyy-MM-dd in the invariant
        /// culture, so the text is the same under any machine locale.
        /// </summary>
        private static SnagitLicenseInfo Subscription(DateTime expiry) => new SnagitLicenseInfo
        {
            LicenseType = LicenseTypeInterop.Subscription,
            SubscriptionWebViewUrl = "https://account.example/renew?user=1",
            ExpirationDate = expiry.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
        };

        [Fact]
        public void TheReminderShowsOnceADayInsideTheWindowsAroundExpiry()
        {
            // 25 days before expiry lies inside a reminder window: the first call allows the
            // reminder and a second call on the same day refuses it.
            Assert.True(SubscriptionMessagePermitter.CanShowMessage(Subscription(_date.Today.AddDays(25))));
            Assert.False(SubscriptionMessagePermitter.CanShowMessage(Subscription(_date.Today.AddDays(25))));

            // A day later, with 24 days left, the reminder is allowed again.
            _date.Today = _date.Today.AddDays(1);
            Assert.True(SubscriptionMessagePermitter.CanShowMessage(Subscription(_date.Today.AddDays(24))));
        }

        [Fact]
        public void NoReminderOutsideTheWindowsOrWithoutAMaintenanceId()
        {
            // 15 days ahead and 1 day past expiry both fall outside the windows, while 5 days past
            // falls inside. The earlier refusals do not use up the day's single reminder.
            Assert.False(SubscriptionMessagePermitter.CanShowMessage(Subscription(_date.Today.AddDays(15))));
            Assert.False(SubscriptionMessagePermitter.CanShowMessage(Subscription(_date.Today.AddDays(-1))));
            Assert.True(SubscriptionMessagePermitter.CanShowMessage(Subscription(_date.Today.AddDays(-5))));

            SnagitLicenseInfo perpetual = Subscription(_date.Today.AddDays(5));
            // The same dates with a perpetual maintenance licence type give no reminder.
            perpetual.LicenseType = LicenseTypeInterop.PerpetualMaintenanceSubscriber;
            Assert.False(SubscriptionMessagePermitter.CanShowMessage(perpetual));
        }
    }

    public class LocalizationAndUrlTests
    {
        [Fact]
        public void LanguagesMapToTheirThreeLetterCodesAndTheDefaultIsSupported()
        {
            var languages = new SupportedLanguageProvider();

            // The two-letter code de maps to DEU, and the default provider maps DEU back to the de
            // culture.
            Assert.Equal("DEU", languages.GetTwoToThreeLetterCodeMapping("de"));
            Assert.Contains(languages.GetSupportedLanguages(), culture => culture.TwoLetterISOLanguageName == "en");
            Assert.Equal("de", new DefaultLanguageProvider(languages).GetDefaultSupportedLocalCulture("DEU", new CultureRetriever()).TwoLetterISOLanguageName);
        }

        [Fact]
        public void TheUrlParserSplitsAUrlForNativeCallers()
        {
            IUrlParserInterop parser = new UrlParserInterop();
            // The query value a%20b should come back decoded as "a b".
            const string url = "obsadexsnagit://share/open?id=42&name=a%20b";

            // Scheme, host and path are split as for a standard URI, and the path keeps its
            // leading slash.
            Assert.Equal("obsadexsnagit", parser.Scheme(url));
            Assert.Equal("share", parser.Host(url));
            Assert.Equal("/open", parser.Path(url));
            Assert.Equal(new[] { "id=42", "name=a b" }, parser.QueryParameters(url));
            // A string that is not a URL yields an empty list rather than an exception.
            Assert.Empty(parser.QueryParameters("not a url"));
        }
    }

    public class OcrTableTests
    {
        /// <summary>
        /// Each cell is 40x10. Placed 100 px apart across and 20 px apart down, the four words
        /// below form two rows and two columns.
        /// </summary>
        private static OcrTextMetadata Cell(string text, double x, double y) =>
            new OcrTextMetadata { Text = text, Rect = new System.Windows.Rect(x, y, 40, 10) };

        [Fact]
        public void WordsOnAGridBecomeTableCells()
        {
            var table = MsOcrToTable.ExtractTableAsDictionary(new List<OcrTextMetadata>
            {
                Cell("Name", 0, 0), Cell("Qty", 100, 0),
                Cell("Pens", 0, 20), Cell("12", 100, 20)
            });

            // Keys are (row, column): Name is at (0,0), Qty at (0,1) and 12 at (1,1).
            Assert.Equal("Name", table[(0, 0)]);
            Assert.Equal("Qty", table[(0, 1)]);
            Assert.Equal("12", table[(1, 1)]);
            // An empty word list gives an empty table.
            Assert.Empty(MsOcrToTable.ExtractTableAsDictionary(new List<OcrTextMetadata>()));
        }
    }

    /// <summary>
    /// The start-up licence decision; every case starts behind the licence engine's answers.
    /// </summary>
    public class IdentityStartupTests
    {
        /// <summary>
        /// Loose mocks return null or the default for any call that is not set up, and xUnit's new
        /// instance per test gives each test fresh ones.
        /// </summary>
        private readonly Mock<ILicensingWrapperController> _licensing = new Mock<ILicensingWrapperController>();
        private readonly Mock<IMessageBoxFactory> _messageBoxes = new Mock<IMessageBoxFactory>();

        /// <summary>
        /// Builds IdentityStartup with bare mocks for everything except licensing and message
        /// boxes, then runs it. ShowMessageBox returns a non-null result for any box type.
        /// </summary>
        private bool Run()
        {
            var model = new Mock<IIdentityModel>();
            model.SetupGet(m => m.UserData).Returns(new UserProfile());
            _messageBoxes.Setup(m => m.ShowMessageBox(It.IsAny<MessageBoxType>(), It.IsAny<bool>())).Returns(new ShowMessageResult());
            return new IdentityStartup(new Mock<IIdentityService>().Object, model.Object, new Mock<IIdentityController>().Object,
                new Mock<IIdentitySignInContext>().Object, new Mock<IDotNetAppUtils>().Object, new Mock<IAppUtilsController>().Object,
                new Mock<ISharedAppConfigController>().Object, _licensing.Object, new Mock<IIPCNotifyController>().Object,
                _messageBoxes.Object, new Mock<Identity.Product.UI.Interfaces.IUnlocker>().Object, new Mock<IRedirect>().Object).Run();
        }

        [Fact]
        public void WithoutTrialInformationTheProgramDoesNotStart()
        {
            // GetTrialInfo is not set up, so it returns null, and Run returns false.
            Assert.False(Run());
        }

        [Fact]
        public void PassiveLicensingLetsOnlyARegisteredInstallRun()
        {
            // Passive licensing with an unregistered install refuses to start and shows
            // PassiveLicenseInvalid; the same setup with IsRegistered true starts.
            _licensing.Setup(l => l.UsePassiveLicensing()).Returns(true);
            _licensing.Setup(l => l.GetTrialInfo()).Returns(new SnagitTrialInfo { IsRegistered = false });
            Assert.False(Run());
            _messageBoxes.Verify(m => m.ShowMessageBox(MessageBoxType.PassiveLicenseInvalid, false));

            _licensing.Setup(l => l.GetTrialInfo()).Returns(new SnagitTrialInfo { IsRegistered = true });
            Assert.True(Run());
        }

        [Fact]
        public void ADisabledLicenceIsReturnedAndItsFilesDeleted()
        {
            // An expired, unregistered trial combined with a LICENSE_DISABLED error. The test
            // ignores what Run returns and checks only the message, the licence return and the
            // file deletion.
            _licensing.Setup(l => l.GetTrialInfo()).Returns(new SnagitTrialInfo { IsRegistered = false, IsExpired = true });
            _licensing.Setup(l => l.GetLicenseInfo()).Returns(new SnagitLicenseInfo { ErrorCode = ActivationErrorCode.LICENSE_DISABLED });

            Run();

            _messageBoxes.Verify(m => m.ShowMessageBox(MessageBoxType.LicenseDisabled, false));
            _licensing.Verify(l => l.ReturnLicense());
            _licensing.Verify(l => l.DeleteLicensingFiles());
        }
    }

    /// <summary>
    /// OneDrive's import module holds WPF windows (its file dialog, the download progress) and
    /// OutputManager WPF view models, so neither loads under Mono: a plug-in of the test's own goes
    /// from AddFeatures (as LoadPlugins hands them on) to the host, as OutputManager.ImportAsync
    /// starts it.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// The GUID in this attribute is the id the host receives along with the imported files.
        /// </summary>
        [PluginMetadata("{6E1C7A55-0F1B-4D8E-9A39-2B7C5D1E0F42}", "1.0")]
        private sealed class Plugin : ObsaDexPlugin
        {
            public override string Name => "Import";
            public override System.Drawing.Icon PluginIcon => null;
            /// <summary>
            /// Creates one Import module per module id, built from this plug-in and its context.
            /// </summary>
            protected override IEnumerable<IFeatureModule> CreateModules(string moduleId) => new[] { new Import(this, ContextProvider, moduleId) };
        }

        private sealed class Import : ObsaDexImport
        {
            public Import(ObsaDexPlugin plugin, IAppContextProvider provider, string moduleId) : base(plugin, provider, moduleId) { }
            public Exception Failure { get; set; }

            /// <summary>
            /// Throws Failure when it is set. Otherwise it reports one file named beach.png, with
            /// notes.txt in the last list, which ends up in the error box.
            /// </summary>
            public override Task ImportFilesAsync(IImportListener listener)
            {
                if (Failure != null)
                    throw Failure;
                listener.ImportComplete(new[] { "/tmp/1.png" }, new[] { "beach.png" }, true, new[] { "notes.txt" });
                return Task.CompletedTask;
            }
        }

        [Fact]
        public async Task TheFilesReachTheHostAndErrorsAreShown()
        {
            // AddFeatures registers the plug-in's modules, so GetModules can return the single
            // Import.
            var provider = new ThreadSafeFeatureProvider(Mock.Of<IPluginContext>(), null, null);
            provider.AddFeatures(new[] { new Plugin() });
            var import = (Import)provider.GetModules<ObsaDexImport>().Single();
            var host = new Mock<IImportController>();
            var messageBoxes = new Mock<IMessageBoxFactory>();
            // The listener sits between the module and the host: file lists go to the host and
            // error text goes to the message boxes.
            var listener = new ImportListener(import, host.Object, messageBoxes.Object);

            await listener.ImportAsync();
            // Moq compares these list arguments item by item, so new lists with the same contents
            // match.
            host.Verify(h => h.ImportComplete(new List<string> { "/tmp/1.png" }, new List<string> { "beach.png" }, "{6E1C7A55-0F1B-4D8E-9A39-2B7C5D1E0F42}"));
            messageBoxes.Verify(m => m.ShowContextualMessageBox(ContextualMessageBoxType.PluginOutputError, new List<string> { "notes.txt" }));

            import.Failure = new InvalidOperationException("Signed out");
            await listener.ImportAsync();
            // A thrown exception's message is shown in the same error box.
            messageBoxes.Verify(m => m.ShowContextualMessageBox(ContextualMessageBoxType.PluginOutputError, new List<string> { "Signed out" }));
            // Times.Once across both runs proves that the failed import never reached the host.
            host.Verify(h => h.ImportComplete(It.IsAny<List<string>>(), It.IsAny<List<string>>(), It.IsAny<string>()), Times.Once);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using SnagitBA;
using SnagitBA.Helpers;
using SnagitBA.Localization;
using SnagitBA.ViewModel;
using SnagitCommonDotNet.Localization;
using WixToolset.BootstrapperApplicationApi;
using Xunit;

namespace SnagitInstallerUI.Tests
{
    public class SnagitInstallerUITests
    {
        /// <summary>
        /// Keeps bundle variables in a dictionary so a test can read back what the code under test
        /// stored; a name never set reads as null, and SetLanguage only records the culture it was
        /// given.
        /// </summary>
        private class FakeBootstrapper : ISnagitBootstrapperApplication
        {
            public readonly Dictionary<string, string> Variables = new Dictionary<string, string>();
            public CultureInfo Language;
            public string GetString(string stringName) => Variables.TryGetValue(stringName, out var value) ? value : null;
            public void SetString(string stringName, string value) => Variables[stringName] = value;
            public void SetLanguage(CultureInfo cultureInfo) => Language = cultureInfo;
        }

        /// <summary>
        /// Answers only GlobalInstallPath reads under HKLM, looked up by key path. The asserts fail
        /// the test if the locator asks for any other hive or value name, and an unknown key path
        /// returns null, as a missing registry value would.
        /// </summary>
        private class FakeRegistryAccessor : IRegistryAccessor
        {
            public readonly Dictionary<string, string> GlobalInstallPaths = new Dictionary<string, string>();
            public string GetRegistryValue(RegistryHive hive, RegistryView view, string keyPath, string valueName)
            {
                Assert.Equal(RegistryHive.LocalMachine, hive);
                Assert.Equal("GlobalInstallPath", valueName);
                return GlobalInstallPaths.TryGetValue(keyPath, out var value) ? value : null;
            }
        }

        /// <summary>Sends the uninstall lists of HKLM to two keys of a test's own.</summary>
        private class RedirectedUninstallLists : IRegistryWrapperHelpers
        {
            private readonly RegistryKey _root;
            public RedirectedUninstallLists(RegistryKey root) { _root = root; }
            /// <summary>
            /// Every open below HKLM is sent into the test's root key: a name containing
            /// Wow6432Node goes to its Wow6432Node child, and any other name goes to Native, so the
            /// 32-bit and native uninstall lists each map to one key. Opens below any other key
            /// pass through unchanged.
            /// </summary>
            public RegistryKey OpenSubKey(RegistryKey key, string name, bool writable) =>
                key == Registry.LocalMachine ? _root.OpenSubKey(name.Contains("Wow6432Node") ? "Wow6432Node" : "Native", writable) : key.OpenSubKey(name, writable);
            public string[] GetSubKeyNames(RegistryKey key) => key.GetSubKeyNames();
        }

        /// <summary>
        /// Appended to folder paths to check that a trailing separator does not change a match.
        /// </summary>
        private static readonly string Sep = Path.DirectorySeparatorChar.ToString();

        [Fact]
        public void InstallPathLocation_ReadsEachMajorsKeyAndValidatesTheChosenFolder()
        {
            // These folders are never created, so every check below works from the registry values
            // and the given path strings alone.
            var root = Path.Combine(Path.GetTempPath(), "ba-location");
            var accessor = new FakeRegistryAccessor();
            // The registry values name the executable, and the locator is expected to return its
            // folder. Major 25 has a key with its own version number; the key without a number is
            // the one read for major 26.
            accessor.GlobalInstallPaths[@"SOFTWARE\ObsaDex\SnagIt\25"] = Path.Combine(root, "Snagit 2025", "SnagitCapture.exe");
            accessor.GlobalInstallPaths[@"SOFTWARE\ObsaDex\SnagIt"] = Path.Combine(root, "Snagit", "SnagitCapture.exe");
            var locator = new SnagitInstallationPathLocator(accessor);

            // The executable's directory, root/Snagit 2025, is what comes back for major 25.
            Assert.Equal(Path.Combine(root, "Snagit 2025"), locator.GetSnagitInstallDirectory(25));
            // Major 26 reads the key without a version number, so the expected folder is
            // root/Snagit.
            Assert.Equal(Path.Combine(root, "Snagit"), locator.GetSnagitInstallDirectory(26));
            // No key exists for major 24, so the accessor returns null and the locator passes that
            // on.
            Assert.Null(locator.GetSnagitInstallDirectory(24));

            // The folder picker and the location error: the previous major's folder, with or without
            // a trailing separator, is refused; another folder is not.
            Assert.True(locator.IsSnagitInstalledAtLocation(25, Path.Combine(root, "Snagit 2025") + Sep));
            // The case differs from the registry value and the path still matches, so this
            // comparison ignores case.
            Assert.True(locator.IsSnagitInstalledAtLocation(25, Path.Combine(root, "SNAGIT 2025")));
            Assert.False(locator.IsSnagitInstalledAtLocation(25, Path.Combine(root, "Other")));
            // Major 24 has no recorded folder, so no path can match it.
            Assert.False(locator.IsSnagitInstalledAtLocation(24, Path.Combine(root, "Snagit 2025")));

            // The location warning compares with each major's default folder in the 64-bit Program
            // Files folder, which ProgramW6432 names even when the process runs as 32-bit.
            string programFiles = Path.Combine(root, "Program Files");
            // Saved so the finally block can put it back. If it was unset this is null, and
            // setting null removes the variable again.
            string programW6432 = Environment.GetEnvironmentVariable("ProgramW6432");
            Environment.SetEnvironmentVariable("ProgramW6432", programFiles);
            try
            {
                // For major 26 the default is the vendor folder's unnumbered product folder under
                // ProgramW6432, and a trailing separator still counts as that folder.
                Assert.True(locator.IsDefaultInstallLocation(Path.Combine(programFiles, "ObsaDex", "Snagit") + Sep, 26));
                Assert.True(locator.IsDefaultInstallLocation(Path.Combine(programFiles, "ObsaDex", "Snagit 2025"), 25));
                // The same folder name under another parent is not the default location.
                Assert.False(locator.IsDefaultInstallLocation(Path.Combine(root, "Snagit 2025"), 25));
                // A null path yields false rather than an exception.
                Assert.False(locator.IsDefaultInstallLocation(null, 26));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ProgramW6432", programW6432);
            }
        }

        [Fact]
        public void PreviousMajorDetection_SortsTheInstalledVersionsOfBothRegistryViews()
        {
            // A unique key under HKCU keeps parallel or earlier runs from sharing entries. The
            // finally block deletes the whole tree.
            string testKey = @"Software\SnagitInstallerUITests\" + Guid.NewGuid().ToString("N");
            using (var root = Registry.CurrentUser.CreateSubKey(testKey))
            {
                try
                {
                    // Writes one uninstall entry as view\name, with the three values the detection
                    // reads: publisher, display name and display version.
                    void Entry(string view, string name, string publisher, string displayName, string version)
                    {
                        using (var key = root.CreateSubKey(view + "\\" + name))
                        {
                            key.SetValue("Publisher", publisher);
                            key.SetValue("DisplayName", displayName);
                            key.SetValue("DisplayVersion", version);
                        }
                    }
                    Entry("Wow6432Node", "{A}", "ObsaDex, Inc.", "Snagit 2020", "20.1.0");
                    Entry("Wow6432Node", "{B}", "Other Corp", "Snagit Viewer", "12.0");
                    Entry("Native", "{C}", "ObsaDex, Inc.", "Snagit 2025", "25.2.1");
                    Entry("Native", "{D}", "ObsaDex, Inc.", "Snagit", "27.0.0");
                    Entry("Native", "{E}", "ObsaDex, Inc.", "Snagit 8", "8.2.0");
                    Entry("Native", "{F}", "ObsaDex, Inc.", "Paint", "23.0");

                    var bootstrapper = new FakeBootstrapper();
                    // The redirecting wrapper makes the detection's HKLM uninstall reads land in
                    // the test's Native and Wow6432Node keys.
                    var detection = new PreviousMajorDetection(bootstrapper, new RedirectedUninstallLists(root), new SnagitValidator());
                    // With no restart pending, the scan succeeds and asks for no reboot.
                    Assert.True(detection.DetectPreviousMajors(out bool rebootRequired));
                    Assert.False(rebootRequired);
                    // Only major 27 is expected among the newer majors kept. The entries of the
                    // other publisher and those with other display names must not add to this
                    // list.
                    Assert.Equal(new[] { 27 }, detection._keepNewerMajorVersions);
                    Assert.True(detection._versionWithOldLibraryFound);
                    // The detection reports its result through this bundle variable as the string
                    // 1.
                    Assert.Equal("1", bootstrapper.GetString("LAST_SIDE_BY_SIDE_MAJOR_DETECTED"));

                    // An old version whose removal waits for a restart stops the scan with a reboot request.
                    root.CreateSubKey(@"Wow6432Node\{A}.RebootRequired").Close();
                    // The marker is a sibling subkey named after entry {A} with a .RebootRequired
                    // suffix. A fresh detection object is used so nothing from the first scan
                    // carries over.
                    var again = new PreviousMajorDetection(bootstrapper, new RedirectedUninstallLists(root), new SnagitValidator());
                    again.DetectPreviousMajors(out rebootRequired);
                    Assert.True(rebootRequired);
                }
                finally
                {
                    // Runs even when an assert fails, so no test keys are left behind.
                    Registry.CurrentUser.DeleteSubKeyTree(testKey);
                }
            }
        }

        [Fact]
        public void LanguageProvider_PrefersTheChosenLanguageThenTheUiCultureThenEnglish()
        {
            var supported = new SupportedLanguageProvider(null);
            var provider = new DefaultLanguageProvider(supported);
            // The same culture is returned for both the machine and the UI, so either source leads
            // to French.
            var french = new FixedCulture(CultureInfo.GetCultureInfo("fr-CA"));

            // A chosen language code takes precedence over the culture: deu gives de-DE even
            // though the culture is French.
            Assert.Equal("de-DE", provider.GetDefaultSupportedLocalCulture("deu", french).Name);
            // With no choice, the UI culture fr-CA is mapped to the supported fr-FR.
            Assert.Equal("fr-FR", provider.GetDefaultSupportedLocalCulture("", french).Name);
            // This choice code is not honoured here, so the French culture decides, as it does for
            // an empty choice.
            Assert.Equal("fr-FR", provider.GetDefaultSupportedLocalCulture("CHS", french).Name);
            // A culture with no supported counterpart ends at en-US.
            Assert.Equal("en-US", provider.GetDefaultSupportedLocalCulture(null, new FixedCulture(CultureInfo.GetCultureInfo("zh-CN"))).Name);
            // Upper-case codes resolve as the lower-case deu did. A null culture retriever is
            // accepted when a choice is given.
            Assert.Equal("fr-FR", provider.GetDefaultSupportedLocalCulture("FRA", null).Name);
            // With neither a choice nor a culture, the result is en-US.
            Assert.Equal("en-US", provider.GetDefaultSupportedLocalCulture(null, null).Name);

            // The install page's picker: the choice is kept in the bundle variable, which every page reads back.
            var application = NewEngineCallbacks(out var engine);
            // Selecting a language can change the thread cultures and the resource culture, so
            // they are saved here and restored in finally to keep other tests on their own
            // culture.
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The view model is disposed at the end of the block. With no language stored in
                // the engine yet, it starts from the provider's answer for the French culture,
                // which is fr-FR.
                using (var viewModel = new InstallUserControlViewModel(application, supported, provider, french))
                {
                    Assert.Equal("fr-FR", viewModel.SelectedLanguage.Name);
                    viewModel.SelectedLanguage = CultureInfo.GetCultureInfo("ja-JP");
                    // The setter writes the three-letter code JPN to the bundle variable, not the
                    // culture name.
                    Assert.Equal("JPN", engine.GetVariableString("SELECTED_LANGUAGE"));
                    Assert.Equal("ja-JP", viewModel.SelectedLanguage.Name);
                    // The selected culture must be one of the listed ones so the picker can show
                    // it as chosen.
                    Assert.Contains(viewModel.SelectedLanguage, viewModel.SupportedLanguages);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                SnagitBA.Properties.Resources.Culture = null;
            }
        }

        /// <summary>
        /// Returns the same culture for the machine and for the application UI.
        /// </summary>
        private class FixedCulture : ICultureRetriever
        {
            private readonly CultureInfo _culture;
            public FixedCulture(CultureInfo culture) { _culture = culture; }
            public CultureInfo GetLocalMachineCultureInfo() => _culture;
            public CultureInfo GetCurrentAppUICulture() => _culture;
        }

        /// <summary>
        /// A silent install from the start to the engine's quit: detect, the plan with the command
        /// line's feature choice, apply. A silent run, too, creates and initialises the WPF main window
        /// (its Init checks the previous versions) and ends by closing it, so this runs where WPF does
        /// (Windows) and is skipped under Mono.
        /// </summary>
        [WpfFact]
        public void SilentInstall_DetectsPlansAppliesAndQuitsTheEngine()
        {
            string statePath = Path.Combine(Path.GetTempPath(), "ba-state-" + Guid.NewGuid().ToString("N") + ".xml");
            var data = new WixToolset.BootstrapperApplicationApi.BootstrapperApplicationData();
            var engine = new StandInEngine(data.Document, statePath);
            int exitCode = -1;
            // Run blocks until the application quits the engine, so it gets its own thread and the
            // test waits with a timeout. The exit code is captured from inside the lambda.
            var run = new Thread(() => exitCode = ManagedBootstrapperApplication.Run(new SnagitBootstrapperApplication(), engine,
                new BootstrapperCommand(new[] { "/quiet", "TSC_FEATURE_PRINTER=0" })));
            run.Start();
            // If the run hangs, the assert message lists the requests the engine had received so
            // far.
            Assert.True(run.Join(TimeSpan.FromMinutes(2)), string.Join(", ", engine.Requests));

            Assert.Equal(0, exitCode);
            // SetLocalSource requests are filtered out so that only the order of the main phases,
            // ending in a quit with code 0, is compared.
            Assert.Equal(new[] { "Detect", "Plan Install", "Apply", "Applied Install", "Quit 0" }, engine.Requests.Where(r => !r.StartsWith("SetLocalSource")));
            // Collects the Id of every Feature element under the Package element of the first
            // installer package in the state file.
            var features = XElement.Load(statePath).Elements("Package").Single(p => (string)p.Attribute("Id") == Constants.SnagitInstallerPackageId[0])
                .Elements("Feature").Select(f => (string)f.Attribute("Id")).ToList();
            Assert.Contains("Images", features);
            Assert.Contains("Accessory_Word", features);
            Assert.DoesNotContain("SnagIt_Printer", features);
            File.Delete(statePath);
        }

        /// <summary>
        /// Marks a test as skipped when the WPF Window type cannot be loaded by its
        /// assembly-qualified name, as under Mono; otherwise it acts as a plain Fact.
        /// </summary>
        private sealed class WpfFactAttribute : FactAttribute
        {
            public WpfFactAttribute()
            {
                if (Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null)
                {
                    Skip = "WPF does not run here";
                }
            }
        }

        /// <summary>The bootstrapper application's engine callbacks, as the engine calls them.</summary>
        private class EngineCallbacks : SnagitBootstrapperApplication
        {
            /// <summary>
            /// Calls OnCreate with the engine and command, as the engine does before any other
            /// callback.
            /// </summary>
            public EngineCallbacks(IEngine engine, IBootstrapperCommand command) { OnCreate(new CreateEventArgs(engine, command)); }
            /// <summary>
            /// Each Raise overload forwards to a protected handler, so a test can fire one engine
            /// callback at a time.
            /// </summary>
            public void Raise(DetectRelatedBundleEventArgs args) => OnDetectRelatedBundle(args);
            public void Raise(DetectMsiFeatureEventArgs args) => OnDetectMsiFeature(args);
            public void Raise(PlanPackageBeginEventArgs args) => OnPlanPackageBegin(args);
            public void Raise(PlanMsiFeatureEventArgs args) => OnPlanMsiFeature(args);
            public void Raise(ExecutePackageBeginEventArgs args) => OnExecutePackageBegin(args);
            public void Raise(ExecutePackageCompleteEventArgs args) => OnExecutePackageComplete(args);
            public void Raise(ShutdownEventArgs args) => OnShutdown(args);
        }

        /// <summary>
        /// The engine is handed back so tests can read the bundle variables the callbacks set. The
        /// command line is empty.
        /// </summary>
        private static EngineCallbacks NewEngineCallbacks(out StandInEngine engine)
        {
            engine = new StandInEngine(new WixToolset.BootstrapperApplicationApi.BootstrapperApplicationData().Document, Path.Combine(Path.GetTempPath(), "ba-unused-state.xml"));
            return new EngineCallbacks(engine, new BootstrapperCommand(new string[0]));
        }

        /// <summary>
        /// Raises a feature-plan callback for the first installer package with Unknown as the
        /// starting state and returns whatever the handler set; Unknown comes back when the
        /// engine's plan is left alone.
        /// </summary>
        private static FeatureState Planned(EngineCallbacks application, string feature)
        {
            var args = new PlanMsiFeatureEventArgs(Constants.SnagitInstallerPackageId[0], feature, FeatureState.Unknown);
            application.Raise(args);
            return args.State;
        }

        /// <summary>
        /// Upgrade, advanced options and modify: an older bundle is recorded for the upgrade; the
        /// features that the installed product lacks and those the options switched off are planned
        /// absent, the rest local; the .NET prerequisite is never repaired.
        /// </summary>
        [Fact]
        public void EngineCallbacks_PlanTheFeaturesThatTheOptionsAndTheInstalledProductChose()
        {
            var application = NewEngineCallbacks(out var engine);
            string product = Constants.SnagitInstallerPackageId[0];

            // The related upgrade bundle's id is stored in UPGRADE_1.
            application.Raise(new DetectRelatedBundleEventArgs("{OLD-BUNDLE}", RelationType.Upgrade, "", true, "25.2.0"));
            Assert.Equal("{OLD-BUNDLE}", engine.GetVariableString("UPGRADE_1"));

            // These detect callbacks record what the installed product has. Excel is absent there,
            // while Word and Slack are present.
            application.Raise(new DetectMsiFeatureEventArgs(product, "Images", FeatureState.Local));
            application.Raise(new DetectMsiFeatureEventArgs(product, "Accessory_Word", FeatureState.Local));
            application.Raise(new DetectMsiFeatureEventArgs(product, "Accessory_Excel", FeatureState.Absent));
            application.Raise(new DetectMsiFeatureEventArgs(product, "Accessory_Slack", FeatureState.Local));
            // Switches the printer option off before planning.
            application.SetString("TSC_FEATURE_PRINTER", Constants.TSC_FEATURE_OFF);
            application.TogglePluginEnabled("TSC_FEATURE_SLACKACCESSORY");

            application.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Modify");
            // Modify keeps Excel absent because the installed product lacks it.
            Assert.Equal(FeatureState.Absent, Planned(application, "Accessory_Excel"));
            Assert.Equal(FeatureState.Local, Planned(application, "Accessory_Word"));
            // Absent because its option was set to off, even though nothing was detected for it.
            Assert.Equal(FeatureState.Absent, Planned(application, "SnagIt_Printer"));
            Assert.Equal(FeatureState.Absent, Planned(application, "Accessory_Slack"));
            Assert.Equal("1", engine.GetVariableString("TSC_PLUGIN_STATE_CHANGED"));

            // On install the Explorer menu follows its option; other states leave the engine's plan.
            application.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Install");
            // With no Explorer-menu option set yet, an install plans the feature local.
            Assert.Equal(FeatureState.Local, Planned(application, "Explorer_Menu_Extension"));
            application.SetString("TSC_FEATURE_EXPLORERMENU", Constants.TSC_FEATURE_OFF);
            Assert.Equal(FeatureState.Absent, Planned(application, "Explorer_Menu_Extension"));
            application.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Uninstall");
            // Under Uninstall the handler leaves the state it was given.
            Assert.Equal(FeatureState.Unknown, Planned(application, "SnagIt_Printer"));

            // A repair request for the .NET prerequisite is turned into None.
            var dotNet = new PlanPackageBeginEventArgs("NetFx472Redist", RequestState.Repair);
            application.Raise(dotNet);
            Assert.Equal(RequestState.None, dotNet.State);
        }

        /// <summary>
        /// Restart prompt: a .NET package that asks for a restart suspends the chain, the packages
        /// after it are cancelled, and a restart the user agreed to is asked of the engine at shutdown.
        /// </summary>
        [Fact]
        public void EngineCallbacks_DotNetRestartSuspendsTheChainAndAnAgreedRestartIsRequestedAtShutdown()
        {
            var application = NewEngineCallbacks(out _);
            // The package succeeded with exit code 0 but needs a restart, which should suspend the
            // chain.
            var dotNet = new ExecutePackageCompleteEventArgs("NetFx472Redist", 0, ApplyRestart.RestartRequired);
            application.Raise(dotNet);
            Assert.Equal(BOOTSTRAPPER_EXECUTEPACKAGECOMPLETE_ACTION.Suspend, dotNet.Action);
            var next = new ExecutePackageBeginEventArgs(Constants.SnagitInstallerPackageId[0], true);
            // Once the chain is suspended, the next package's begin is cancelled.
            application.Raise(next);
            Assert.True(next.Cancel);

            // The same arguments object is raised twice. Without the user's agreement the action
            // stays None; after RestartOnClose is set, the action becomes Restart.
            var shutdown = new ShutdownEventArgs();
            application.Raise(shutdown);
            Assert.Equal(BOOTSTRAPPER_SHUTDOWN_ACTION.None, shutdown.Action);
            application.RestartOnClose = true;
            application.Raise(shutdown);
            Assert.Equal(BOOTSTRAPPER_SHUTDOWN_ACTION.Restart, shutdown.Action);
        }

        /// <summary>Error display: the engine's error code and data fill the shown text; an unknown code gives the general text.</summary>
        [Fact]
        public void ErrorMessages_FillTheErrorsTextFromTheEnginesData()
        {
            var application = NewEngineCallbacks(out _);
            var retriever = new ErrorMessageRetriever();
            // Error 1303 takes the folder from the engine's data into its text.
            Assert.Equal("Setup does not have the rights to open the folder C:\\Data.", retriever.GetErrorMessageForErrorCode(1303, new List<string> { "C:\\Data" }, application));
            // A code with no text of its own falls back to the general unknown-error text.
            Assert.Equal(SnagitBA.Properties.Resources.Unknown_Error, retriever.GetErrorMessageForErrorCode(424242, new List<string>(), application));
            // A condition name maps to its own resource text.
            Assert.Equal(SnagitBA.Properties.Resources.CONDITION_MSG_5, retriever.GetConditionMessage("Condition_64Bit"));

            // The error page's log link: a log that the shell cannot open is ignored, not a crash.
            var errorPage = new ErrorMessageViewModel { LogFile = Path.Combine(Path.GetTempPath(), "ba-missing-" + Guid.NewGuid().ToString("N"), "Installer.log") };
            errorPage.LogFileLinkCommand.Execute(null);
        }

        [Fact]
        public void Resources_EveryTextTheCodeNamesIsShipped()
        {
            // Lists every public static string property of the resource class whose value is null
            // or empty. A static property is read with a null target.
            var missing = typeof(SnagitBA.Properties.Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string) && string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.Name).ToList();
            Assert.Empty(missing);
            // The error-code text must have a placeholder that takes the number, for example 1603
            // gives Error code: 1603.
            Assert.Equal("Error code: 1603", string.Format(SnagitBA.Properties.Resources.ErrorPanel_ErrorCode, 1603));
        }
    }
}

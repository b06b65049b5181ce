// Stand-in for the installer engine (a host program that can't be had). It reads the bundle from
// BootstrapperApplicationData.xml (chain: WixPackageProperties with DetectCondition, InstallCondition and
// Permanent; MSI features: WixPackageFeatureInfo;
// declared variables with their values: Variable), keeps what is "installed" in a state file, and raises
// the Detect, Plan and Apply callbacks in the engine's order on its own thread. It installs nothing: it
// records each request of the bootstrapper application in Requests and in the log.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace WixToolset.BootstrapperApplicationApi
{
    public class StandInEngine : IEngine
    {
        /// <summary>HRESULT of ERROR_INSTALL_USEREXIT (1602), the status of a cancelled or refused run.</summary>
        public const int UserExit = unchecked((int)0x80070642);

        private readonly Dictionary<string, string> _variables = new Dictionary<string, string>();
        private readonly BlockingCollection<Action> _work = new BlockingCollection<Action>();
        private readonly List<Package> _chain;
        private readonly string _statePath;
        private readonly Dictionary<string, RequestState> _plannedPackages = new Dictionary<string, RequestState>();
        private readonly Dictionary<string, FeatureState> _plannedFeatures = new Dictionary<string, FeatureState>();
        private LaunchAction _plannedAction;
        private IBootstrapperApplication _application;

        /// <param name="data">The bundle's BootstrapperApplicationData.xml.</param>
        /// <param name="statePath">The file that says which bundle version and features are installed.</param>
        public StandInEngine(XDocument data, string statePath)
        {
            var ns = BootstrapperApplicationData.Namespace;
            _statePath = statePath;
            _chain = data.Root.Elements(ns + "WixPackageProperties").Select(p => new Package
            {
                Id = (string)p.Attribute("Package"),
                DetectCondition = (string)p.Attribute("DetectCondition"),
                InstallCondition = (string)p.Attribute("InstallCondition"),
                Permanent = (string)p.Attribute("Permanent") == "yes",
                Features = data.Root.Elements(ns + "WixPackageFeatureInfo").Where(f => (string)f.Attribute("Package") == (string)p.Attribute("Package"))
                    .Select(f => (string)f.Attribute("Feature")).ToList()
            }).ToList();

            string programFiles = Environment.GetEnvironmentVariable("ProgramW6432");
            if (string.IsNullOrEmpty(programFiles))
            {
                programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
            // Only these few built-in variables are set, far fewer than the engine defines;
            // reading any other built-in through GetVariableString throws KeyNotFoundException.
            _variables["ProgramFiles6432Folder"] = programFiles.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            _variables["WixBundleLog"] = Path.Combine(Path.GetTempPath(), "Installer_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
            _variables["WixBundleOriginalSource"] = Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
            var release = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", "Release", null);
            if (release != null)
            {
                _variables["NETFRAMEWORK45"] = release.ToString();
            }
            if (Environment.Is64BitOperatingSystem)
            {
                // Kept as a two-part string, whereas the engine holds VersionNT64 as a version
                // value.
                _variables["VersionNT64"] = Environment.OSVersion.Version.ToString(2);
            }
            foreach (var variable in data.Root.Elements(ns + "Variable"))
            {
                _variables[(string)variable.Attribute("Name")] = (string)variable.Attribute("Value") ?? string.Empty;
            }

            var thread = new Thread(() => { foreach (var work in _work.GetConsumingEnumerable()) work(); }) { Name = "Engine", IsBackground = true };
            thread.Start();
        }

        /// <summary>Each request the bootstrapper application made, in order, e.g. "Plan Install", "Quit 0".</summary>
        public List<string> Requests { get; } = new List<string>();

        /// <summary>Execution of this package fails with this Windows Installer error (e.g. 1603).</summary>
        public string FailPackage { get; set; }
        public int FailError { get; set; } = 1603;

        /// <summary>This package asks for a restart when it has run.</summary>
        public string RestartPackage { get; set; }

        /// <summary>The user refuses elevation at the start of Apply.</summary>
        public bool DenyElevation { get; set; }

        /// <summary>Set by Quit; null while the engine still runs.</summary>
        public int? ExitCode { get; private set; }

        public ManualResetEvent Quitted { get; } = new ManualResetEvent(false);

        internal void Attach(IBootstrapperApplication application) => _application = application;

        public bool ContainsVariable(string name)
        {
            lock (_variables) return _variables.ContainsKey(name);
        }

        public string GetVariableString(string name)
        {
            lock (_variables)
            {
                if (!_variables.TryGetValue(name, out var value)) throw new KeyNotFoundException(name);
                return value;
            }
        }

        public void SetVariableString(string name, string value, bool formatted)
        {
            // formatted is ignored and the value is kept as given, whereas the engine keeps that
            // flag with the value.
            lock (_variables) _variables[name] = value;
        }

        /// <summary>Replaces each [Name] by the variable's value, itself formatted; unknown names give "".</summary>
        public string FormatString(string format)
        {
            if (format == null) return null;
            // Only plain [Name] references are replaced; the engine's other forms, such as [\[]
            // escapes and [#file] references, stay unchanged.
            return Regex.Replace(format, @"\[([A-Za-z_][A-Za-z0-9_.]*)\]", m => ContainsVariable(m.Groups[1].Value) ? FormatString(GetVariableString(m.Groups[1].Value)) : string.Empty);
        }

        /// <summary>
        /// "Name" holds when the variable is set and not "0"; "NOT Name" the reverse; Name = "value" when
        /// the variable has that value.
        /// </summary>
        public bool EvaluateCondition(string condition)
        {
            // Only these three forms are understood, not the engine's AND, OR or comparisons: NOT
            // A AND B negates the one name A AND B, so it is true unless a variable of that name
            // is set.
            var comparison = Regex.Match(condition, "^\\s*(\\w+)\\s*=\\s*\"(.*)\"\\s*$");
            if (comparison.Success)
            {
                return ContainsVariable(comparison.Groups[1].Value) && GetVariableString(comparison.Groups[1].Value) == comparison.Groups[2].Value;
            }
            string name = condition.Trim();
            bool negate = name.StartsWith("NOT ", StringComparison.Ordinal);
            if (negate) name = name.Substring(4).Trim();
            bool set = ContainsVariable(name) && GetVariableString(name) != string.Empty && GetVariableString(name) != "0";
            return set != negate;
        }

        public void Log(LogLevel level, string message)
        {
            try
            {
                File.AppendAllText(FormatString("[WixBundleLog]"), string.Format("[{0:HH:mm:ss}] {1}: {2}{3}", DateTime.Now, level, message, Environment.NewLine));
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Only recorded: unlike the engine, this path is not taken as the payload's new source.
        /// </summary>
        public void SetLocalSource(string packageOrContainerId, string payloadId, string path) => Record("SetLocalSource " + packageOrContainerId + " " + path);

        public void Detect(IntPtr hwndParent)
        {
            Record("Detect");
            Enqueue(RaiseDetect);
        }

        public void Plan(LaunchAction action)
        {
            Record("Plan " + action);
            Enqueue(() => RaisePlan(action));
        }

        public void Apply(IntPtr hwndParent)
        {
            // hwndParent is ignored and no elevation prompt appears; DenyElevation simulates the
            // user's refusal.
            Record("Apply");
            Enqueue(RaiseApply);
        }

        public void Quit(int exitCode)
        {
            Record("Quit " + exitCode);
            ExitCode = exitCode;
            _work.CompleteAdding();
            Quitted.Set();
        }

        private void Enqueue(Action work)
        {
            if (!_work.IsAddingCompleted) _work.Add(work);
        }

        internal void Record(string request)
        {
            lock (Requests) Requests.Add(request);
            Log(LogLevel.Standard, "stand-in engine: " + request);
        }

        private XElement LoadState() => File.Exists(_statePath) ? XElement.Load(_statePath) : new XElement("State");

        /// <summary>
        /// Sends no DetectBegin, DetectPackageBegin or DetectComplete, which the engine raises
        /// around these callbacks.
        /// </summary>
        private void RaiseDetect()
        {
            var state = LoadState();
            string installed = (string)state.Attribute("BundleVersion");
            string current = ContainsVariable("WixBundleVersion") ? GetVariableString("WixBundleVersion") : null;
            bool sameBundle = installed != null && installed == current;
            if (installed != null && !sameBundle)
            {
                _application.OnDetectRelatedBundle(new DetectRelatedBundleEventArgs((string)state.Attribute("BundleId"), RelationType.Upgrade, string.Empty, true, installed));
            }

            foreach (var package in _chain)
            {
                var installedPackage = state.Elements("Package").FirstOrDefault(p => (string)p.Attribute("Id") == package.Id);
                foreach (var feature in package.Features)
                {
                    bool local = sameBundle && installedPackage != null && installedPackage.Elements("Feature").Any(f => (string)f.Attribute("Id") == feature);
                    _application.OnDetectMsiFeature(new DetectMsiFeatureEventArgs(package.Id, feature, local ? FeatureState.Local : FeatureState.Absent));
                }
                bool present = (package.DetectCondition != null && EvaluateCondition(package.DetectCondition))
                    || installedPackage != null && (sameBundle || package.Features.Count == 0);
                _application.OnDetectPackageComplete(new DetectPackageCompleteEventArgs(package.Id, 0, present ? PackageState.Present : PackageState.Absent));
            }
        }

        /// <summary>
        /// Sends no PlanBegin, and the request follows the fixed table below rather than the
        /// engine's rules: Uninstall of an installed, non-permanent package gives Absent; Install
        /// of an installed package without features gives None.
        /// </summary>
        private void RaisePlan(LaunchAction action)
        {
            _plannedAction = action;
            _plannedPackages.Clear();
            _plannedFeatures.Clear();
            var state = LoadState();
            foreach (var package in _chain)
            {
                var installedPackage = state.Elements("Package").FirstOrDefault(p => (string)p.Attribute("Id") == package.Id);
                bool detectedPresent = package.DetectCondition != null && EvaluateCondition(package.DetectCondition);
                RequestState request = package.InstallCondition != null && action != LaunchAction.Uninstall && !EvaluateCondition(package.InstallCondition) ? RequestState.None
                    : detectedPresent && action != LaunchAction.Repair ? RequestState.None
                    : action == LaunchAction.Uninstall ? (installedPackage != null && !package.Permanent ? RequestState.Absent : RequestState.None)
                    : action == LaunchAction.Repair ? RequestState.Repair
                    : installedPackage != null && package.Features.Count == 0 ? RequestState.None : RequestState.Present;
                var begin = new PlanPackageBeginEventArgs(package.Id, request);
                _application.OnPlanPackageBegin(begin);
                _plannedPackages[package.Id] = begin.State;

                foreach (var feature in package.Features)
                {
                    bool wasLocal = installedPackage != null && installedPackage.Elements("Feature").Any(f => (string)f.Attribute("Id") == feature);
                    var featureState = action == LaunchAction.Uninstall ? FeatureState.Absent
                        : action == LaunchAction.Install || wasLocal ? FeatureState.Local : FeatureState.Absent;
                    var planFeature = new PlanMsiFeatureEventArgs(package.Id, feature, featureState);
                    _application.OnPlanMsiFeature(planFeature);
                    _plannedFeatures[package.Id + "/" + feature] = planFeature.State;
                }
            }
            _application.OnPlanComplete(new PlanCompleteEventArgs(0));
        }

        /// <summary>
        /// Runs no separate cache and execute phases with their begin and complete callbacks, and
        /// no rollback: a failure only leaves the state file unchanged.
        /// </summary>
        private void RaiseApply()
        {
            if (DenyElevation)
            {
                _application.OnError(new ErrorEventArgs(ErrorType.Elevate, null, UserExit, "The elevation was refused.", 0, new List<string>()));
                _application.OnApplyComplete(new ApplyCompleteEventArgs(UserExit, ApplyRestart.None));
                return;
            }

            var begin = new ApplyBeginEventArgs();
            _application.OnApplyBegin(begin);
            if (begin.Cancel)
            {
                _application.OnApplyComplete(new ApplyCompleteEventArgs(UserExit, ApplyRestart.None));
                return;
            }

            var packages = _chain.Where(p => _plannedPackages[p.Id] != RequestState.None).ToList();
            var applied = new List<Package>();
            var restart = ApplyRestart.None;
            int status = 0;
            for (int i = 0; i < packages.Count && status == 0; i++)
            {
                var package = packages[i];
                var resolving = new CacheAcquireResolvingEventArgs(package.Id, package.Id, true, string.Empty, CacheResolveOperation.Local);
                _application.OnCacheAcquireResolving(resolving);
                if (resolving.Cancel) { status = UserExit; break; }
                _application.OnCacheAcquireComplete(new CacheAcquireCompleteEventArgs(package.Id, package.Id, 0));
                _application.OnCachePackageComplete(new CachePackageCompleteEventArgs(package.Id, 0));

                var executeBegin = new ExecutePackageBeginEventArgs(package.Id, true);
                _application.OnExecutePackageBegin(executeBegin);
                if (executeBegin.Cancel) { status = UserExit; break; }
                for (int step = 1; step <= 2 && status == 0; step++)
                {
                    // Two steps per package: with two packages, the second one's first step gives
                    // (1 * 100 + 1 * 50) / 2 = 75 overall.
                    int overall = (i * 100 + step * 50) / packages.Count;
                    var executeProgress = new ExecuteProgressEventArgs(package.Id, step * 50, overall);
                    _application.OnExecuteProgress(executeProgress);
                    var progress = new ProgressEventArgs(step * 50, overall);
                    _application.OnProgress(progress);
                    if (executeProgress.Cancel || progress.Cancel) status = UserExit;
                }

                var packageRestart = package.Id == RestartPackage ? ApplyRestart.RestartRequired : ApplyRestart.None;
                if (status == 0 && package.Id == FailPackage)
                {
                    // For 1603 this gives 0x80070643, the HRESULT form of that Win32 error.
                    status = unchecked((int)0x80070000) | FailError;
                    _application.OnError(new ErrorEventArgs(ErrorType.WindowsInstaller, package.Id, FailError, "Package " + package.Id + " failed.", 0, new List<string> { package.Id }));
                }
                var complete = new ExecutePackageCompleteEventArgs(package.Id, status, packageRestart);
                _application.OnExecutePackageComplete(complete);
                applied.Add(package);
                if (packageRestart == ApplyRestart.RestartRequired)
                {
                    restart = ApplyRestart.RestartRequired;
                    // Suspend only stops the loop; the packages run so far are saved as installed
                    // and no resume is recorded.
                    if (complete.Action == BOOTSTRAPPER_EXECUTEPACKAGECOMPLETE_ACTION.Suspend) break;
                }
            }

            if (status == 0)
            {
                SaveState(applied);
            }
            Record(status == 0 ? "Applied " + _plannedAction : "Rolled back " + _plannedAction);
            _application.OnApplyComplete(new ApplyCompleteEventArgs(status, restart));
        }

        private void SaveState(List<Package> applied)
        {
            var state = LoadState();
            if (_plannedAction == LaunchAction.Uninstall)
            {
                state = new XElement("State");
            }
            else
            {
                state.SetAttributeValue("BundleVersion", ContainsVariable("WixBundleVersion") ? GetVariableString("WixBundleVersion") : null);
                state.SetAttributeValue("BundleId", ContainsVariable("WixBundleProviderKey") ? GetVariableString("WixBundleProviderKey") : null);
                foreach (var package in applied)
                {
                    state.Elements("Package").Where(p => (string)p.Attribute("Id") == package.Id).Remove();
                    state.Add(new XElement("Package", new XAttribute("Id", package.Id),
                        package.Features.Where(f => _plannedFeatures[package.Id + "/" + f] == FeatureState.Local).Select(f => new XElement("Feature", new XAttribute("Id", f)))));
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_statePath)));
            state.Save(_statePath);
        }

        private class Package
        {
            public string Id;
            public List<string> Features;
            public string DetectCondition;
            public string InstallCondition;
            public bool Permanent;
        }
    }
}

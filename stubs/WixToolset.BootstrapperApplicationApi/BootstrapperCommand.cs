// Stand-in for the installer engine's command line as the bootstrapper application gets it: the action
// (/install, /uninstall, /modify, /repair; install by default), the display (/quiet or /silent: none,
// /passive; full by default) and NAME=value pairs for the bundle's overridable variables.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WixToolset.BootstrapperApplicationApi
{
    public class BootstrapperCommand : IBootstrapperCommand, IMbaCommand
    {
        private readonly List<string> _unknown = new List<string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public BootstrapperCommand(IEnumerable<string> args)
        {
            Action = LaunchAction.Install;
            Display = Display.Full;
            foreach (var arg in args)
            {
                switch (arg.TrimStart('/', '-').ToLowerInvariant())
                {
                    case "install": Action = LaunchAction.Install; break;
                    case "uninstall": Action = LaunchAction.Uninstall; break;
                    case "modify": Action = LaunchAction.Modify; break;
                    case "repair": Action = LaunchAction.Repair; break;
                    case "quiet":
                    case "silent": Display = Display.None; break;
                    case "passive": Display = Display.Passive; break;
                    default:
                        int equals = arg.IndexOf('=');
                        if (equals > 0)
                        {
                            _values[arg.Substring(0, equals)] = arg.Substring(equals + 1);
                        }
                        else
                        {
                            _unknown.Add(arg);
                        }
                        break;
                }
            }
        }

        public LaunchAction Action { get; }

        public Display Display { get; }

        public string[] UnknownCommandLineArgs => _unknown.ToArray();

        public IMbaCommand ParseCommandLine() => this;

        /// <summary>
        /// Sets the variables the bundle declares overridable; any other NAME=value is an unknown argument.
        /// </summary>
        public void SetOverridableVariables(IOverridableVariables overridableVariables, IEngine engine)
        {
            foreach (var pair in _values)
            {
                if (overridableVariables.Names.Contains(pair.Key))
                {
                    engine.SetVariableString(pair.Key, pair.Value, false);
                }
                else if (!_unknown.Contains(pair.Key + "=" + pair.Value))
                {
                    _unknown.Add(pair.Key + "=" + pair.Value);
                }
            }
        }
    }
}

using System;
using System.IO;

using ObsaDex.DependencyInjection;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.Win32.ExtensionMethods;

using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;

namespace SnagitCommonDotNet.Outputs.Contexts
{
    /// <summary>
    /// The context class that <see cref="IPlugin"/>s need in order to retrieve environment information.
    /// </summary>
    public class PluginContext : IPluginContext
    {
        /// <summary>
        /// Both IDs are matched against pluginId by exact, case-sensitive string comparison in
        /// TrackPluginEvent. The same GUID sent in another letter case, or without braces, is not
        /// tracked.
        /// </summary>
        private const string CamtasiaPluginProcessorId = "{293600C7-E7B6-4f06-9329-D8522A33C7E8}";
        private const string ShareLinkProcessorId = "{672CDBDB-0270-4eb9-83EC-216377522D21}";

        private readonly IDirectory _directory;
        private readonly IParentWindowWrapper _parentWindowWrapper;
        private readonly string _outputPrefsDir;
        private readonly IServerEnvironmentManager _environmentManager;

        /// <summary>
        /// The tracker is resolved from the container on first use, not when the context is built.
        /// Creating a context never needs the tracker to be registered.
        /// </summary>
        private Lazy<ITrackerbirdController> _lazyTrackerbird;

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="parentWindowWrapper">The parent window so that a plugin has somewhere to show its UI.</param>
        /// <param name="snagitPaths">Used to find the preferences directory.</param>
        /// <param name="directory">Used to create directories.</param>
        /// <param name="environmentManager">Used to get the <see cref="ServerEnvironment"/>.</param>
        public PluginContext(IParentWindowWrapper parentWindowWrapper, ISnagitPaths snagitPaths, IDirectory directory, IServerEnvironmentManager environmentManager)
        {
            _parentWindowWrapper = parentWindowWrapper;
            // Every plugin preference folder sits under this base. For example, a roaming root R
            // gives R\Preferences\Output.
            _outputPrefsDir = Path.Combine(Path.Combine(snagitPaths.AppDataRoamingSnagitDirectory, "Preferences"), "Output");
            _directory = directory;
            _environmentManager = environmentManager;

            _lazyTrackerbird = new Lazy<ITrackerbirdController>(() => { return Dependency.DependencyContainer.Resolve<ITrackerbirdController>(); }); // lazy evaluation

        }

        /// <summary>
        /// The window handle of the parent window.
        /// </summary>
        public IntPtr GetParentWindowHwnd()
        {
            return _parentWindowWrapper.Handle;
        }

        /// <summary>
        /// Returns this plugin's preference directory and creates it if it doesn't exist.
        /// </summary>
        /// <param name="id">The plugin ID.</param>
        /// <returns>The preference directory.</returns>
        public string GetPreferencesDirectory(string id)
        {
            // The folder is ensured on every call, so a plugin can write into it at once. With
            // base B and id "X" the result is B\X.
            string prefDir = Path.Combine(_outputPrefsDir, id);
            _directory.CreateDirectoryIfItDoesntExist(prefDir);

            return prefDir;
        }

        /// <summary>
        /// Returns the preference directory for a specific module within a plugin and creates it if it doesn't exist.
        /// </summary>
        /// <remarks>
        /// This is required because when plugins have sharing modules it is necessary to have one set of preferences for each sharing module instance.
        /// </remarks>
        /// <param name="pluginId">The plugin ID.</param>
        /// <param name="moduleId">The module ID.</param>
        /// <returns>The preference directory for the indicated module.</returns>
        public string GetPreferencesDirectory(string pluginId, string moduleId)
        {
            // Gives one folder per sharing module. Plugin "P" and module "M" give B\P\M, a child
            // of that plugin's own folder.
            string prefDir = Path.Combine(_outputPrefsDir, pluginId, moduleId);
            _directory.CreateDirectoryIfItDoesntExist(prefDir);

            return prefDir;
        }

        /// <summary>
        /// Returns the product name for the hosting application.
        /// </summary>
        /// <returns>Snagit</returns>
        public string GetProductName()
        {
            return "Snagit";
        }

        /// <summary>
        /// Returns the fully-qualified product display name for the hosting application.
        /// </summary>
        /// <returns>Snagit</returns>
        /// <remarks>Can be used in end-user messaging. Localized strings may be returned.</remarks>
        public string GetProductDisplayName()
        {
            return "Snagit";
        }

        /// <summary>
        /// Get the server environment (dev, stage, live) the app is running, to be overriden ONLY if a plugin has a
        /// reason to know about it. 
        ///
        /// Be sure to check with the Identity team if you need this method.
        ///
        /// This method does not need to support localization. Server environment is the same no matter what region the user's
        /// computer is in.
        /// </summary>
        public string GetServerEnvironment()
        {
            // Plugins get the enum name in lower case, for example Dev becomes "dev".
            return _environmentManager.GetServerEnvironment().ToString().ToLower();
        }

        /// <summary>
        ///  Fires a Plugin Event. This is different than an action.  A plugin event dictates how the
        ///  parent can react to the event the plugin is experiencing.  If the parent application is interested
        ///  in knowing what is happening with the plugin when it is doing something, rather than the user takes
        ///  and action.
        /// </summary>
        /// <param name="pluginId">The pluginID that is firing the event.</param>
        /// <param name="eventId">The eventID that identifies the event being fired.</param>
        /// <remarks>
        /// HostApplications should handle how they would track the event.
        /// </remarks>
        public void TrackPluginEvent(string pluginId, int eventId)
        {
            // Event numbers only mean something together with the plugin ID: event 1 is a
            // different event for each plugin. An unknown plugin ID or event number is ignored
            // without tracking or error.
            switch (pluginId)
            {
                case CamtasiaPluginProcessorId:
                    switch (eventId)
                    {
                        case 1:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.Conversion, TrackerEvent.CamtasiaPlugin_CamtasiaNotInstalled);
                            break;
                        case 2:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.Conversion, TrackerEvent.CamtasiaPlugin_LearnMore);
                            break;
                        case 3:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.Conversion, TrackerEvent.CamtasiaPlugin_StartTrial);
                            break;
                    }
                    break;
                case ShareLinkProcessorId:
                    switch (eventId)
                    {
                        case 1:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.ShareLink, TrackerEvent.FreeScreencastWarning);
                            break;
                        case 2:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.ShareLink, TrackerEvent.FreeScreencastLimit);
                            break;
                        case 3:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.ShareLink, TrackerEvent.ProScreencastWarning);
                            break;
                        case 4:
                            _lazyTrackerbird.Value.TrackEventUnderGroup(TrackerGroup.ShareLink, TrackerEvent.ProScreencastLimit);
                            break;
                    }
                    break;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using static ObsaDex.DependencyInjection.Dependency;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Composition;
using ObsaDex.ExtensibilityFramework.Plugins;

namespace SnagitCommonDotNet.Outputs
{
    /// <summary>
    /// Event arguments when new modules have been added
    /// </summary>
    public sealed class ModulesAddedEventArgs : EventArgs
    {
        /// <summary>
        /// The list is stored as given, without a copy.
        /// </summary>
        public ModulesAddedEventArgs(List<IFeatureModule> modules)
        {
            Modules = modules;
        }

        /// <summary>
        /// New FeatureModules added
        /// </summary>
        public List<IFeatureModule> Modules { get; }
    }

    /// <summary>
    /// This is an implementation of IThreadSafeFeatureProvider
    /// </summary>
    public sealed class ThreadSafeFeatureProvider : IThreadSafeFeatureProvider
    {
        /// <summary>
        /// Happens when new modules have been added
        /// </summary>
        public event EventHandler<ModulesAddedEventArgs> ModulesAdded;

        private readonly List<IFeature> _features = new List<IFeature>();
        /// <summary>
        /// This guards only _features; Initialize and GetModules run outside the lock, so one slow
        /// feature does not block readers.
        /// </summary>
        private readonly object _featureLock = new object();

        private readonly IAppContextProvider
            _appContextProvider;

        /// <summary>
        /// Constructor to setup the app context provider
        /// </summary>
        /// <param name="pluginContext"></param>
        /// <param name="signInContext"></param>
        /// <param name="protocolContext"></param>
        public ThreadSafeFeatureProvider(IPluginContext pluginContext, ISignInContext<OAuthAuthenticationInfo> signInContext,
            IProtocolContext protocolContext)
        {
            var contextProvider = new AppContextProvider();
            contextProvider.Add(pluginContext);
            contextProvider.Add(signInContext);
            contextProvider.Add(protocolContext);
            _appContextProvider = contextProvider;
        }

        /// <summary>
        /// Adds new features to this provider
        /// </summary>
        /// <param name="features"></param>
        public void AddFeatures(IEnumerable<IFeature> features)
        {
            // A null sequence is a no-op and raises no event.
            if (features == null)
                return;

            var addedModules = new List<IFeatureModule>();
            foreach (var feature in features)
            {
                try
                {
                    // If Initialize or GetModules throws, the feature is skipped and never added,
                    // so it contributes no modules.
                    feature.Initialize(_appContextProvider);
                    addedModules.AddRange(feature.GetModules());

                    lock (_featureLock)
                    {
                        _features.Add(feature);
                    }
                }
                catch
                {
                    // ignored
                }
            }

            // The event fires once per call with every new module, outside the lock, and only if
            // at least one module was gathered.
            if (addedModules.Count > 0)
                ModulesAdded?.Invoke(this, new ModulesAddedEventArgs(addedModules));
        }

        /// <summary>
        /// Gets modules of type T from the enabled Features
        /// </summary>
        /// <typeparam name="T">Type being requested</typeparam>
        /// <returns>List of features modules that are enabled</returns>
        public IReadOnlyList<T> GetModules<T>() where T : IFeatureModule
        {
            var foundModules = new List<T>();
            lock (_featureLock)
            {
                // The IsEnabled check runs on every call, so toggling a feature changes the result
                // without re-adding it.
                foreach (var feature in _features.Where(feature => feature.IsEnabled))
                {
                    foundModules.AddRange(feature.GetModules().OfType<T>());
                }
            }

            // A fresh list is returned, so callers can enumerate it without holding the lock.
            return foundModules;
        }
    }
}

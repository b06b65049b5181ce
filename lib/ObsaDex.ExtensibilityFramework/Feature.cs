/*
 * The host's side of a plug-in: a feature is initialized with the host's contexts and hands out its
 * modules (outputs, imports); the plug-in class names its id and version with PluginMetadata.
 */
using System;
using System.Collections.Generic;

namespace ObsaDex.ExtensibilityFramework
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginMetadataAttribute : Attribute
    {
        public PluginMetadataAttribute(string id, string version)
        {
            Id = id;
            Version = version;
        }

        public string Id { get; }

        public string Version { get; }
    }

    /// <summary>
    /// One piece of a feature that the host uses: an output or an import.
    /// </summary>
    public interface IFeatureModule
    {
    }

    public interface IFeature
    {
        bool IsEnabled { get; }

        void Initialize(IAppContextProvider appContextProvider);

        IEnumerable<IFeatureModule> GetModules();
    }

    /// <summary>
    /// Hands the host's context objects (plug-in, sign-in, protocol context) to the plug-ins by type.
    /// </summary>
    public interface IAppContextProvider
    {
        T GetContext<T>() where T : class;
    }
}

namespace ObsaDex.ExtensibilityFramework.Composition
{
    public sealed class AppContextProvider : IAppContextProvider
    {
        private readonly List<object> _contexts = new List<object>();

        public void Add(object context)
        {
            _contexts.Add(context);
        }

        public T GetContext<T>() where T : class
        {
            return _contexts.Find(context => context is T) as T;
        }
    }
}

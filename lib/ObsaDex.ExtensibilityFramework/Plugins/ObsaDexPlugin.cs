using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace ObsaDex.ExtensibilityFramework.Plugins
{
    /// <summary>
    /// Base of every plug-in. Its id and version come from [PluginMetadata]; its modules are created
    /// once, on the first GetModules after Initialize, with the plug-in id as module id.
    /// </summary>
    public abstract class ObsaDexPlugin : IFeature
    {
        private List<IFeatureModule> _modules;

        public abstract string Name { get; }

        public abstract Icon PluginIcon { get; }

        public string Id => Metadata?.Id;

        public Version Version => Metadata == null ? new Version() : new Version(Metadata.Version);

        public bool IsEnabled => true;

        protected IAppContextProvider ContextProvider { get; private set; }

        private PluginMetadataAttribute Metadata => GetType().GetCustomAttribute<PluginMetadataAttribute>();

        public void Initialize(IAppContextProvider appContextProvider)
        {
            ContextProvider = appContextProvider;
        }

        public IEnumerable<IFeatureModule> GetModules()
        {
            return _modules ?? (_modules = CreateModules(Id).ToList());
        }

        protected abstract IEnumerable<IFeatureModule> CreateModules(string moduleId);
    }

    /// <summary>
    /// What the host tells a plug-in about itself.
    /// </summary>
    public interface IPluginContext
    {
        IntPtr GetParentWindowHwnd();

        string GetPreferencesDirectory(string pluginId, string moduleId);

        string GetProductDisplayName();
    }

    public interface ISignInContext<T>
    {
    }

    /// <summary>
    /// The host's sign-in details; the token members are read when called.
    /// </summary>
    public sealed class OAuthAuthenticationInfo
    {
        public OAuthAuthenticationInfo(string clientId, string clientSecret, string signInUrl, Func<string> accessToken,
            Func<string> signInToken, Func<string> refreshToken, Func<int> expiresIn, Func<DateTime> creationTime)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            SignInUrl = signInUrl;
            AccessToken = accessToken;
            SignInToken = signInToken;
            RefreshToken = refreshToken;
            ExpiresIn = expiresIn;
            CreationTime = creationTime;
        }

        public string ClientId { get; }
        public string ClientSecret { get; }
        public string SignInUrl { get; }
        public Func<string> AccessToken { get; }
        public Func<string> SignInToken { get; }
        public Func<string> RefreshToken { get; }
        public Func<int> ExpiresIn { get; }
        public Func<DateTime> CreationTime { get; }
    }

    /// <summary>
    /// Passes protocol activations (scheme://...) of the host to the plug-ins.
    /// </summary>
    public interface IProtocolContext
    {
        string ProtocolScheme { get; }

        event EventHandler<ProtocolEventArgs> ProtocolStringReceived;
    }

    public sealed class ProtocolEventArgs : EventArgs
    {
        public ProtocolEventArgs(string protocolString)
        {
            ProtocolString = protocolString;
        }

        public string ProtocolString { get; }
    }
}

namespace ObsaDex.ExtensibilityFramework.Plugins.ContextObject
{
    // The host imports this namespace; nothing in it is called yet.
    internal static class NamespaceHolder
    {
    }
}

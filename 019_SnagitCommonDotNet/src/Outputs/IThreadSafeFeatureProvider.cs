using System;
using System.Collections.Generic;
using ObsaDex.ExtensibilityFramework;

namespace SnagitCommonDotNet.Outputs
{
    public interface IThreadSafeFeatureProvider
    {
        /// <summary>
        /// Each add raises ModulesAdded, which can fire on the thread that called it.
        /// </summary>
        void AddFeatures(IEnumerable<IFeature> features);

        /// <summary>
        /// Returns a read-only snapshot that callers can use on any thread.
        /// </summary>
        IReadOnlyList<T> GetModules<T>() where T : IFeatureModule;

        /// <summary>
        /// Note: when using this event be sure to consider how different apps might be 
        /// handling the thread returned in the event args.
        /// </summary>
        event EventHandler<ModulesAddedEventArgs> ModulesAdded;
    }
}

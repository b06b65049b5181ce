/*
 * The engine for the utility, held by SharedTools.EngineHolder as in the other samples: it loads
 * the engine through the engine loader with the licence values (customer project id, licence file
 * and password) that FreConfig reads from the samples' registry settings, and the engine refuses
 * to start unless they check out. Dispose releases the engine and unloads it.
 */
namespace Sample
{
    using System;
    using FREngine;

    public class EngineLoader : IDisposable
    {
        private IEngine engine;

        /// <summary>
        /// Loads and initializes the engine; throws when it refuses the licence values.
        /// </summary>
        public EngineLoader()
        {
            engine = SharedTools.EngineHolder.Holder.Engine;
        }

        /// <summary>
        /// The loaded engine.
        /// </summary>
        public IEngine Engine
        {
            get { return engine; }
        }

        /// <summary>
        /// Releases the engine and unloads it.
        /// </summary>
        public void Dispose()
        {
            engine = null;
            SharedTools.EngineHolder.Holder.UnloadEngine();
        }
    }
}

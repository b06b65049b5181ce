/*
 * Loads the OCR engine for the utility the way the other samples do: through the engine loader,
 * with the licence values (customer project id, licence file and password) that FreConfig reads
 * from the registry. The engine refuses to start unless they check out. Dispose releases the engine
 * and unloads it.
 */
namespace Sample
{
    using System;
    using FREngine;

    public class EngineLoader : IDisposable
    {
        private IEngineLoader engineLoader;
        private IEngine engine;

        /// <summary>
        /// Loads and initializes the engine; throws when it refuses the licence values.
        /// </summary>
        public EngineLoader()
        {
            engineLoader = new OutprocLoaderClass();
            engine = engineLoader.InitializeEngine(FreConfig.GetCustomerProjectId(), FreConfig.GetLicensePath(), FreConfig.GetLicensePassword(), "", "", false);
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
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (engineLoader != null)
            {
                engineLoader.ExplicitlyUnload();
                engineLoader = null;
            }
        }
    }
}

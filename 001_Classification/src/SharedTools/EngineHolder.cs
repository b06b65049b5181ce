using System;
using System.Linq;
using FREngine;
using System.Windows;

namespace SharedTools
{
    /// <summary>
    /// Class that provides access to TORLATIX FineReader Engine
    /// </summary>
    public class EngineHolder
    {
        private IEngineLoader engineLoader;
        private IEngine engine;
        private IClassificationEngine classificationEngine;
        private IModel model;

        private static EngineHolder instance;
        /// <summary>
        /// Class instance
        /// </summary>
        public static EngineHolder Holder
        {
            get
            {
                if (instance == null)
                {
                    instance = new EngineHolder();
                }
                return instance;
            }

        }

        private EngineHolder()
        {
        }
        
        /// <summary>
        /// Gets TORLATIX FineReader Engine object
        /// </summary>
        public FREngine.IEngine Engine
        {
            get 
            {
                if (engine == null)
                {
                    loadEngine();
                    // Reset Floating Point Control Word
                    // Thus the internal floating-point control word of the current thread will be used
                    // and TORLATIX FineReader Engine will not unexpectedly switch on exceptions
                    FloatingPointHelper.Reset();
                }
                return engine;
            }
        }

        /// <summary>
        /// Loads TORLATIX FineReader Engine from dll library and initializes it
        /// </summary>
        private void loadEngine()
        {
            // if engine loader is null, so we need to create it
            if (engineLoader == null)
            {
                engineLoader = new OutprocLoaderClass();
            }

            string customerProjectId = FreConfig.GetCustomerProjectId();
            string licensePath = FreConfig.GetLicensePath();
            string licensePassword = FreConfig.GetLicensePassword();
            // Load and initialize TORLATIX FineReader FREngine
            engine = engineLoader.InitializeEngine(customerProjectId, licensePath, licensePassword, "", "", false);
        }

        /// <summary>
        /// Gets ClassificationEngine object
        /// </summary>
        public IClassificationEngine ClassificationEngine
        {
            get 
            {
                if (classificationEngine == null)
                {
                    classificationEngine = this.Engine.CreateClassificationEngine();
                }
                return classificationEngine; 
            }
        }

        public IModel Model { get { return model; } set { model = value; } }

        /// <summary>
        /// Unload TORLATIX FineReader Engine
        /// </summary>
        public void UnloadEngine()
        {
            engine = null;
            classificationEngine = null;
            model = null;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            if (engineLoader != null)
            {
                engineLoader.ExplicitlyUnload();
                engineLoader = null;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }
    }

}

/*
 * Holds the engine in a singleton created on first access. The Engine getter loads the engine
 * through an out-of-process loader, using the customer id, license path and password from
 * FreConfig. The classification engine is created from it and cached. UnloadEngine drops every
 * cached object and unloads the loader.
 */
using System;
using FREngine;
using Microsoft.Win32;
using SharedTools;


namespace SharedTools
{
    public class EngineHolder
    {
        private static EngineHolder instance;

        private IEngineLoader engineLoader;

        private IEngine engine;

        private IClassificationEngine classificationEngine;

        private IModel model;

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

        public IEngine Engine
        {
            get
            {
                if (engine == null)
                {
                    loadEngine();
                    // Resets the floating-point state after each load, which happens only when no
                    // engine is cached.
                    FloatingPointHelper.Reset();
                }
                return engine;
            }
        }

        private void loadEngine()
        {
            if (engineLoader == null)
                engineLoader = new OutprocLoaderClass();
            string customerID = FreConfig.GetCustomerProjectId();
            string licensePath = FreConfig.GetLicensePath();
            string licensePwd = FreConfig.GetLicensePassword();
            engine = engineLoader.InitializeEngine(customerID, licensePath, licensePwd, "", "", false);
        }

        public IClassificationEngine ClassificationEngine
        {
            get
            {
                // Going through Engine means that asking for the classification engine first also
                // loads the engine.
                if (classificationEngine == null)
                    classificationEngine = this.Engine.CreateClassificationEngine();
                return classificationEngine;
            }
        }

        public IModel Model
        {
            get { return model; }
            set { model = value; }
        }

        public void UnloadEngine()
        {
            // References are dropped and finalizers are allowed to run before ExplicitlyUnload, so
            // the released engine objects are finalized while the loader is still loaded.
            engine = null;
            classificationEngine = null;
            model = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (engineLoader != null)
            {
                engineLoader.ExplicitlyUnload();
                // Clearing the loader means the next Engine access creates a new loader.
                engineLoader = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        private EngineHolder()
        { }
    }
}

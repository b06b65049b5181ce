/*
 * The engine loader that the samples create with new OutprocLoaderClass() and use through
 * IEngineLoader. It starts the engine through FREngineLoader, the library's exported entry point,
 * with the caller's licence values, and ExplicitlyUnload stops the engine and frees the library
 * again. The wrapper owns no native block of its own.
 */
namespace FREngine
{
    public unsafe class OutprocLoaderClass : IEngineLoader
    {
        public OutprocLoaderClass() : base((void*) null)
        {
        }

        public override int GetNullObject(ref object Result)
        {
            Result = null;
            return 0;
        }

        public override IEngine InitializeEngine(string CustomerProjectId = null, string LicensePath = null, string LicensePassword = null, string FREngineDataFolder = null, string FREngineTempFolder = null, bool IsSharedCPUCoresMode = false)
        {
            return FREngineLoader.InitializeEngine(CustomerProjectId, LicensePath, LicensePassword, FREngineDataFolder, FREngineTempFolder, IsSharedCPUCoresMode);
        }

        public override void ExplicitlyUnload()
        {
            FREngineLoader.DeinitializeEngine();
        }
    }
}

using FREngine;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Utilities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Directory = System.IO.Directory;

namespace SnagitCommonDotNet.OCR
{
    public class EngineLoader : IDisposable
    {
        #region Member Variables

        IEngine _freEngine;

        #endregion Member Variables

        ~EngineLoader() => Dispose(false);

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_freEngine == null)
            {
                return;
            }

            if (disposing)
            {
                _freEngine = null;
            }

            // IMPORTANT: FREngine.dll should be deinitialized *before* .NET automatically releases
            // underlying COM object, i.e. deinitialize immediately after setting mRecognitionEngine
            // to NULL. The binding's loader collects the wrappers first and frees the library once
            // it can unload.
            FREngineLoader.DeinitializeEngine();
        }

        #endregion IDisposable

        [ExcludeFromCodeCoverage] //Can't test DLL code
        #region Constructor
        public EngineLoader()
        {
            // Loads through the binding's loader with the licence the installer recorded; the
            // engine refuses to start without a valid one.
            FREngineLoader.SetFREnginePath(TorlatixFreEngineFolder());
            _freEngine = FREngineLoader.InitializeEngine(
                RegistryConfig.GetValue(StringItem.OcrEngineProjectId),
                RegistryConfig.GetValue(StringItem.OcrEngineLicensePath),
                RegistryConfig.GetValue(StringItem.OcrEngineLicensePassword),
                /* mFREDataFolder = */ "",
                /* mFRETempFolder = */ "",
                /*IsSharedCpuCoresMode =*/ false);
        }
        #endregion Constructor

        [ExcludeFromCodeCoverage] //Can't test dll code
        private static string TorlatixFreEngineFolder()
        {
            string dllpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (string.IsNullOrWhiteSpace(dllpath))
            {
                dllpath = Directory.GetCurrentDirectory();
            }

            return !string.IsNullOrWhiteSpace(dllpath) ? dllpath : @".\";
        }

        public IEngine Engine => _freEngine;
    }

}

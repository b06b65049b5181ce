using FREngine;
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
        #region DllImports

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int InitializeEngine(
          string customerProjectId,
          string licensePath,
          string licensePassword,
          string frEngineDataFolder,
          string frEngineTempFolder,
          bool isSharedCpuCoresMode,
          ref IEngine engine);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DeinitializeEngine();

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DllCanUnloadNow();

        #endregion

        #region Member Variables

        IEngine _freEngine;

        IntPtr _freEngineDllHandle;
        InitializeEngine _initializeEngineDelegate;
        DeinitializeEngine _deinitializeFreEngineDelegate;
        DllCanUnloadNow _freEngineDllCanUnloadNowDelegate;

        #endregion Member Variables

        ~EngineLoader() => Dispose(false);

        /// <summary>
        /// Throws the exception for the specified COM HRESULT code. 
        /// </summary>
        /// <param name="hresult"></param>
        static void ThrowExceptionIfHresultIsBad(int hresult)
        {
            Marshal.ThrowExceptionForHR(hresult);
        }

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
            // to NULL.
            int hr = _deinitializeFreEngineDelegate();

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            if (_freEngineDllCanUnloadNowDelegate() == 0)
            {
                NativeMethods.FreeLibrary(_freEngineDllHandle);
            }

            _freEngineDllHandle = IntPtr.Zero;
            _deinitializeFreEngineDelegate = null;
            _freEngineDllCanUnloadNowDelegate = null;

            ThrowExceptionIfHresultIsBad(hr);
        }

        #endregion IDisposable

        [ExcludeFromCodeCoverage] //Can't test DLL code
        #region Constructor
        public EngineLoader()
        {
            string pathToABBYYDLL = Path.Combine(TorlatixFreEngineFolder(), "FREngine.dll");

            _freEngineDllHandle = NativeMethods.LoadLibraryEx(pathToABBYYDLL, IntPtr.Zero, NativeMethods.LoadLibraryFlags.LOAD_WITH_ALTERED_SEARCH_PATH);
            if (_freEngineDllHandle == IntPtr.Zero)
            {
                throw new FileNotFoundException();
            }

            try
            {
                IntPtr initializeEnginePtr = NativeMethods.GetProcAddress(_freEngineDllHandle, "InitializeEngine");
                IntPtr deinitializeEnginePtr = NativeMethods.GetProcAddress(_freEngineDllHandle, "DeinitializeEngine");
                IntPtr dllCanUnloadNowPtr = NativeMethods.GetProcAddress(_freEngineDllHandle, "DllCanUnloadNow");

                _initializeEngineDelegate = (InitializeEngine)Marshal.GetDelegateForFunctionPointer(initializeEnginePtr, typeof(InitializeEngine));
                _deinitializeFreEngineDelegate = (DeinitializeEngine)Marshal.GetDelegateForFunctionPointer(deinitializeEnginePtr, typeof(DeinitializeEngine));
                _freEngineDllCanUnloadNowDelegate = (DllCanUnloadNow)Marshal.GetDelegateForFunctionPointer(dllCanUnloadNowPtr, typeof(DllCanUnloadNow));

                // Use proper license for user
                string pathToabbyyLicenseFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "TORLATIX\\SDK\\12\\Licenses\\YOUR-LICENSE-SERIAL.TORLATIX.LocalLicense");


                ThrowExceptionIfHresultIsBad(_initializeEngineDelegate(
                    "YOUR_CUSTOMER_PROJECT_ID",
                    pathToabbyyLicenseFolder,
                      "YOUR_LICENSE_PASSWORD",
                    /* mFREDataFolder = */ "",
                    /* mFRETempFolder = */ "",
                    /*IsSharedCpuCoresMode =*/ false,
                    ref _freEngine));
            }
            catch (Exception)
            {
                throw;
            }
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

/*
 * Wraps a native engine-loader object reached through a pointer to its COM-style interface, and
 * calls its functions by reading entries from the object's function table. Both constructors end
 * in the pointer constructor, which records the instance and the table address. Every method then
 * looks up a fixed slot in that table, turns it into a delegate and passes the instance as the
 * first argument. Failure codes become exceptions through Marshal.ThrowExceptionForHR. Dispose and
 * the finalizer each call Release, and GC.SuppressFinalize keeps a disposed wrapper from releasing
 * again when it is collected.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class IEngineLoaderInternal : IEngineLoader, IDisposable
    {
        /// <summary>
        /// Copies the struct into unmanaged memory from AllocHGlobal, so the wrapper points at a
        /// fixed address instead of the by-value managed argument.
        /// </summary>
        private static unsafe void* __CopyValue(IEngineLoader.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IEngineLoader.__Internal));
            *(IEngineLoader.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a fresh unmanaged copy of the struct, marks the wrapper as owner of that memory
        /// and registers it in NativeToManagedMap so the native address maps back to this object.
        /// </summary>
        internal unsafe IEngineLoaderInternal(IEngineLoader.__Internal native,
            bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }    
        
        /// <summary>
        /// Wraps an existing native pointer; this constructor does not set __ownsNativeInstance
        /// itself.
        /// </summary>
        internal unsafe IEngineLoaderInternal(void* native, bool skipVTables = false)
                : base(null, false)
        {
            __PointerAdjustment = 0;

            __Instance = new IntPtr(native);

            // The first pointer-sized field of the native object is its function table. Caching it
            // here means every call below indexes this saved table rather than rereading the
            // object.
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        // Public in the base class.
        public override int GetNullObject(ref object Result)
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 10 of the table; each entry is an 8-byte function pointer, so the byte offset
            // is 10 * 8 = 80. All the offsets in this class assume 64-bit pointers.
            var __slot = *(void**)(new IntPtr(__ptr) + 10 * 8);
            var ___GetNullObjectDelegate = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // Gets Result's native pointer from its __Instance property by reflection; a null
            // Result gives a zero pointer. The address of this local is passed so the native call
            // can overwrite it.
            var __Result = Result == null ? IntPtr.Zero : (IntPtr) Result.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(Result, null);
            var __ptrResult = new IntPtr(&__Result);
            var __ret = ___GetNullObjectDelegate(__Instance + __PointerAdjustment, __ptrResult);
            if (__ret != 0)
            {
                Marshal.ThrowExceptionForHR(__ret);
            }
            // Builds a new wrapper of the same type as Result around the pointer the call wrote
            // back, by invoking that type's __CreateInstance through reflection.
            Result = Result == null ? (object) __Result : (object) Result.GetType().GetMethod("__CreateInstance").Invoke(Result, new object[] { __Result });
            // Only zero or a positive success code reaches this point, because ThrowExceptionForHR
            // throws for every failure code.
            return __ret;
        }

        // Public in the base class.
        public override IEngine InitializeEngine(string CustomerProjectId = null, string LicensePath = null, string LicensePassword = null, string FREngineDataFolder = null, string FREngineTempFolder = null, bool IsSharedCPUCoresMode = false)
        {
            IEngine Engine = null;
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 9, at byte offset 9 * 8 = 72.
            var __slot = *(void**)(new global::System.IntPtr(__ptr) + 9 * 8);
        
            var ___InitializeEngineDelegate = (global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_charPtr_charPtr_charPtr_bool_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_charPtr_charPtr_charPtr_bool_IntPtr));
            var __Engine = new IntPtr();
            // Engine is always null here, so the out slot starts at zero. Its address goes to
            // native code, which writes the new engine's interface pointer into it.
            var ____Engine = (Engine == null) ? global::System.IntPtr.Zero : Engine.__Instance;
            __Engine = new IntPtr(&____Engine);
            var __ret1 = ___InitializeEngineDelegate(__Instance + __PointerAdjustment, CustomerProjectId, LicensePath, LicensePassword, FREngineDataFolder, FREngineTempFolder, IsSharedCPUCoresMode, __Engine);
            if (__ret1 != 0)
            {
                Marshal.ThrowExceptionForHR(__ret1);
            }
            // A zero pointer left after a success code yields null rather than a wrapper.
            Engine = (____Engine == IntPtr.Zero) ? null : IEngine.__CreateInstance(____Engine);
            return Engine;
        }

        // BaseType: FREngine.IEngineLoader
        public virtual uint AddRef()
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slots 1 and 2 are AddRef and Release in the standard IUnknown layout. They take
            // __Instance without the adjustment, which is zero for this class in any case.
            var __slot = *(void**)(new global::System.IntPtr(__ptr) + 1 * 8);
        
            var ___AddRefDelegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }
        
        // Public in the base class.
        public override void ExplicitlyUnload()
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 7, at byte offset 56.
            var __slot = *(void**)(new IntPtr(__ptr) + 7 * 8);
            var ___ExplicitlyUnloadDelegate = (global::FREngine.Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr));
            int ___ret = ___ExplicitlyUnloadDelegate(__Instance + __PointerAdjustment);
            // ThrowExceptionForHR does nothing for zero or other success codes, so this throws
            // only when the native function reports failure.
            Marshal.ThrowExceptionForHR(___ret);
        }

        // BaseType: FREngine.IEngineLoader
        public virtual uint Release()
        {
            var __ptr = (void*)__OriginalVTables[0];
            var __slot = *(void**)(new global::System.IntPtr(__ptr) + 2 * 8);
        
            var ___ReleaseDelegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization stops the finalizer from calling Release a second time on
            // an object that is already released.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's native reference before the base class cleans up its own state.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IEngineLoaderInternal()
        {
            // Runs the same Release during collection when Dispose was never called.
            // FREngine.DeinitializeEngine forces a collection so that these finalizers run before
            // the engine stops.
            Dispose(disposing: false);
        }
    }
}

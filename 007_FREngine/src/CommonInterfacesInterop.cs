/*
 * Wraps four native engine objects: a multipage image writer, PNG export parameters, a
 * parallel-processing timeout callback and an export file writer. Each wrapper saves the object's
 * vtable pointer at construction. Each method fetches its function pointer from a fixed slot,
 * builds a delegate and calls it with the native object address. Marshal.ThrowExceptionForHR turns
 * failing HRESULTs into exceptions, and returned interface pointers are wrapped through the
 * matching __CreateInstance, with a zero pointer giving null. Every wrapper drops one native
 * reference in Dispose(bool), which is reached from both Dispose() and the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

namespace FREngine
{
    /// <summary>
    /// Slots 1 and 2 hold the IUnknown AddRef and Release entries. The writer's own members are
    /// GetApplication at slot 7 and AddPage at slot 8.
    /// </summary>
    internal unsafe class IMultipageImageWriterInternal : FREngine.IMultipageImageWriter, global::System.IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into a Marshal.AllocHGlobal block, so the wrapper points
        /// at memory that stays put; the garbage collector does not reclaim it.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IMultipageImageWriter.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IMultipageImageWriter.__Internal));
            *(FREngine.IMultipageImageWriter.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// By-value path: it copies, runs the pointer constructor, then sets __ownsNativeInstance
        /// and records the wrapper in NativeToManagedMap under the copy's address. The pointer
        /// constructor does neither of the last two.
        /// </summary>
        internal IMultipageImageWriterInternal(FREngine.IMultipageImageWriter.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// The vtable pointer is read once from the first word of the native object. With
        /// __PointerAdjustment at 0, every call passes the object address unchanged.
        /// </summary>
        internal IMultipageImageWriterInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *((void**) (__Instance + 0)) };
        }

        /// <summary>
        /// Slot 7. __ret0 starts as IntPtr.Zero because __ret is null, and the native call fills it
        /// through its address. The HRESULT is checked before any wrapper is made, and a zero
        /// result returns null.
        /// </summary>
        public override FREngine.IEngine GetApplication()
        {
            var __ret = default(FREngine.IEngine);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ____get_Application = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __call = ____get_Application(__Instance + __PointerAdjustment, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Slot 8. The page image's interface pointer is passed as is. A null page becomes
        /// IntPtr.Zero, and any refusal comes back only as a failure HRESULT.
        /// </summary>
        public override void AddPage(FREngine.IImage ImagePage)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___AddPage = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ImagePage == null ? IntPtr.Zero : ImagePage.__Instance;
            var __call = ___AddPage(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__call);
        }

        /// <summary>
        /// AddRef at slot 1 returns a count, not a status, so no HRESULT check follows.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___0 = ((void**) __OriginalVTables[0])[1];
            var ___0_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___0), typeof(Delegates.Func_uint_IntPtr));
            var ___call_0 = ___0_(__Instance);
            return ___call_0;
        }

        /// <summary>
        /// Release at slot 2. The unsigned count is returned unchecked, and Dispose(bool) ignores
        /// it.
        /// </summary>
        public virtual uint Release()
        {
            var ___2 = ((void**) __OriginalVTables[0])[2];
            var ___2_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___2), typeof(Delegates.Func_uint_IntPtr));
            var ___call_2 = ___2_(__Instance);
            return ___call_2;
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from calling Dispose(false), and with it Release,
        /// after an explicit Dispose.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release is called whatever the value of disposing, and always before base.Dispose runs.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IMultipageImageWriterInternal()
        {
            Dispose(disposing: false);
        }
    }

    /// <summary>
    /// Its members follow GetApplication at slot 7: the transparent color getter and setter at 8
    /// and 9, CopyFrom at 10, file save and load at 11 and 12, and memory save and load at 13 and
    /// 14.
    /// </summary>
    internal unsafe class IPngExtendedParamsInternal : FREngine.PngExtendedParams, global::System.IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into an unmanaged Marshal.AllocHGlobal block, which the
        /// garbage collector never frees.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IPngExtendedParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IPngExtendedParams.__Internal));
            *(FREngine.IPngExtendedParams.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Only this by-value path sets __ownsNativeInstance and registers the wrapper in
        /// NativeToManagedMap under the copied block's address.
        /// </summary>
        internal IPngExtendedParamsInternal(FREngine.IPngExtendedParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// The base constructor here takes a single argument, unlike the two-argument base call of
        /// the other wrappers; the vtable capture is the same.
        /// </summary>
        internal IPngExtendedParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *((void**) (__Instance + 0)) };
        }

        /// <summary>
        /// Slot 7. It uses the same zero-initialized out pointer and check-before-wrap order as the
        /// writer's GetApplication.
        /// </summary>
        public override FREngine.IEngine GetApplication()
        {
            var __ret = default(FREngine.IEngine);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ____get_Application = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __call = ____get_Application(__Instance + __PointerAdjustment, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Slot 8. The native method stores the int directly into the stack local __ret through its
        /// address. A failing HRESULT throws first, so the default 0 is never returned for a failed
        /// read.
        /// </summary>
        public override System.Int32 GetTransparentColor()
        {
            var __ret = default(System.Int32);
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ____get_TransparentColor = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg1 = &__ret;
            var __ptr1 = __arg1;
            var __call = ____get_TransparentColor(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__call);
            return __ret;
        }
        
        /// <summary>
        /// Slot 9. The int is passed by value, and any range rule is left to the native side.
        /// </summary>
        public override void PutTransparentColor(System.Int32 Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ____set_TransparentColor = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg1 = Value;
            var __call = ____set_TransparentColor(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }

        /// <summary>
        /// Slot 10. The source object's native pointer is passed, and a null From is sent as
        /// IntPtr.Zero. Copying from this same object passes its own pointer, which the wrapper
        /// does not treat specially.
        /// </summary>
        public override void CopyFrom(FREngine.PngExtendedParams From)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___CopyFrom = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = From == null ? IntPtr.Zero : From.__Instance;
            var __call = ___CopyFrom(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__call);
        }
        
        /// <summary>
        /// Slot 11. The string goes to the delegate, whose marshalling decides how it reaches
        /// native code. No path checks happen here, so a bad path shows up only as an exception
        /// from the HRESULT.
        /// </summary>
        public override void SaveToFile(System.String Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___SaveToFile = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __arg1 = Path;
            var __call = ___SaveToFile(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }
        
        /// <summary>
        /// Slot 12, with the same delegate type and string handling as SaveToFile.
        /// </summary>
        public override void LoadFromFile(System.String Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___LoadFromFile = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __arg1 = Path;
            var __call = ___LoadFromFile(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }

        /// <summary>
        /// Slot 13. The native side writes an interface pointer into __ret0, which
        /// IHandle.__CreateInstance wraps after the HRESULT check; a zero pointer returns null.
        /// </summary>
        public override FREngine.IHandle SaveToMemory()
        {
            var __ret = default(FREngine.IHandle);
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___SaveToMemory = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __call = ___SaveToMemory(__Instance + __PointerAdjustment, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.IHandle.__CreateInstance(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Slot 14. HGlobal travels as a plain 64-bit integer, not as a pointer or IHandle, and
        /// nothing here checks its value.
        /// </summary>
        public override void LoadFromMemory(System.Int64 HGlobal)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___LoadFromMemory = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            var __arg1 = HGlobal;
            var __call = ___LoadFromMemory(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }
    
        /// <summary>
        /// AddRef at slot 1. It returns the native count with no HRESULT check.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___0 = ((void**) __OriginalVTables[0])[1];
            var ___0_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___0), typeof(Delegates.Func_uint_IntPtr));
            var ___call_0 = ___0_(__Instance);
            return ___call_0;
        }

        /// <summary>
        /// Release at slot 2, reached once per wrapper.
        /// </summary>
        public virtual uint Release()
        {
            var ___2 = ((void**) __OriginalVTables[0])[2];
            var ___2_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___2), typeof(Delegates.Func_uint_IntPtr));
            var ___call_2 = ___2_(__Instance);
            return ___call_2;
        }

        /// <summary>
        /// SuppressFinalize prevents a second Release from the finalizer after an explicit Dispose.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release is called whether or not disposing is true, before base.Dispose runs.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IPngExtendedParamsInternal()
        {
            Dispose(disposing: false);
        }
    }

    /// <summary>
    /// Its only own member, OnWaitIntervalExceeded, sits at slot 3, right after the three IUnknown
    /// slots. In the other wrappers, the own members start at slot 7.
    /// </summary>
    internal unsafe class IParallelProcessingCallbackInternal : FREngine.IParallelProcessingCallback, global::System.IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into an unmanaged Marshal.AllocHGlobal block that the garbage
        /// collector does not reclaim.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IParallelProcessingCallback.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IParallelProcessingCallback.__Internal));
            *(FREngine.IParallelProcessingCallback.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Only this constructor sets __ownsNativeInstance and adds the wrapper to
        /// NativeToManagedMap.
        /// </summary>
        internal IParallelProcessingCallbackInternal(FREngine.IParallelProcessingCallback.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Saves the vtable pointer from the object's first word. __PointerAdjustment of 0 leaves
        /// the address unchanged for calls.
        /// </summary>
        internal IParallelProcessingCallbackInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *((void**) (__Instance + 0)) };
        }

        /// <summary>
        /// Mode is pinned with fixed for the length of the call, so the native method can read and
        /// overwrite the caller's variable through the pointer. A value it writes stays in the
        /// caller's Mode after return, even when ThrowExceptionForHR then throws.
        /// </summary>
        public override void OnWaitIntervalExceeded(System.String Warning, ref FREngine.TimeoutHandlingModeEnum Mode)
        {
            fixed (FREngine.TimeoutHandlingModeEnum* __arg1 = &Mode)
            {
                var __slot = ((void**) __OriginalVTables[0])[3];
                var ___OnWaitIntervalExceeded = (Delegates.Func_int_IntPtr_charPtr_FREngine_TimeoutHandlingModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_TimeoutHandlingModeEnumPtr));
                // Warning is handed to the delegate's string parameter as given, including null.
                var __call = ___OnWaitIntervalExceeded(__Instance + __PointerAdjustment, Warning, __arg1);
                Marshal.ThrowExceptionForHR(__call);
            }
        }

        /// <summary>
        /// AddRef at slot 1. It returns a count, so no HRESULT check is made.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___0 = ((void**) __OriginalVTables[0])[1];
            var ___0_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___0), typeof(Delegates.Func_uint_IntPtr));
            var ___call_0 = ___0_(__Instance);
            return ___call_0;
        }

        /// <summary>
        /// Release at slot 2. Its count is returned unchecked.
        /// </summary>
        public virtual uint Release()
        {
            var ___2 = ((void**) __OriginalVTables[0])[2];
            var ___2_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___2), typeof(Delegates.Func_uint_IntPtr));
            var ___call_2 = ___2_(__Instance);
            return ___call_2;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release always runs before base.Dispose, whatever the value of disposing.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IParallelProcessingCallbackInternal()
        {
            Dispose(disposing: false);
        }
    }

    /// <summary>
    /// After GetApplication at slot 7, the export writer's members are AddPages at 8, AddPage at 9
    /// and Close at 10. The wrapper keeps no record of pages added or of whether Close has run, so
    /// every call goes straight to its slot.
    /// </summary>
    internal unsafe class IExportFileWriterInternal : FREngine.IExportFileWriter, global::System.IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into a Marshal.AllocHGlobal block outside the
        /// garbage-collected heap.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IExportFileWriter.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IExportFileWriter.__Internal));
            *(FREngine.IExportFileWriter.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Only the by-value path marks ownership and registers the wrapper in NativeToManagedMap
        /// under the copy's address.
        /// </summary>
        internal IExportFileWriterInternal(FREngine.IExportFileWriter.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// The vtable is captured once from the object's first word, and every method indexes that
        /// saved table.
        /// </summary>
        internal IExportFileWriterInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *((void**) (__Instance + 0)) };
        }

        /// <summary>
        /// Slot 7. __ret0 starts as zero, the native call fills it, and the HRESULT is checked
        /// before IEngine.__CreateInstance wraps it.
        /// </summary>
        public override FREngine.IEngine GetApplication()
        {
            var __ret = default(FREngine.IEngine);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ____get_Application = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __call = ____get_Application(__Instance + __PointerAdjustment, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret0);
            return __ret;
        }
        
        /// <summary>
        /// Slot 8. Each argument becomes its native pointer, and each null is turned into
        /// IntPtr.Zero on its own. A null Indices is therefore passed through, and its meaning is
        /// decided natively.
        /// </summary>
        public override void AddPages(FREngine.FRPages Pages, FREngine.IIntsCollection Indices)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___AddPages = (Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            var __arg0 = Pages == null ? IntPtr.Zero : Pages.__Instance;
            var __arg1 = Indices == null ? IntPtr.Zero : Indices.__Instance;
            var __call = ___AddPages(__Instance + __PointerAdjustment, __arg0, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }
        
        /// <summary>
        /// Slot 9. It uses the same null-to-zero conversion for a single page.
        /// </summary>
        public override void AddPage(FREngine.FRPage Page)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___AddPage = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Page == null ? IntPtr.Zero : Page.__Instance;
            var __call = ___AddPage(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__call);
        }

        /// <summary>
        /// Slot 10, with no arguments. Dispose does not call Close; it only calls Release and the
        /// base cleanup, so closing needs its own call.
        /// </summary>
        public override void Close()
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___Close = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var __call = ___Close(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__call);
        }

        /// <summary>
        /// AddRef at slot 1. It returns the native count with no HRESULT check.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___0 = ((void**) __OriginalVTables[0])[1];
            var ___0_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___0), typeof(Delegates.Func_uint_IntPtr));
            var ___call_0 = ___0_(__Instance);
            return ___call_0;
        }

        /// <summary>
        /// Release at slot 2. The count is returned but unused by Dispose(bool).
        /// </summary>
        public virtual uint Release()
        {
            var ___2 = ((void**) __OriginalVTables[0])[2];
            var ___2_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___2), typeof(Delegates.Func_uint_IntPtr));
            var ___call_2 = ___2_(__Instance);
            return ___call_2;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release runs once, whatever the value of disposing, and before base.Dispose.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This runs only when Dispose() was never called, and it still drops the native reference
        /// through Dispose(false).
        /// </summary>
        ~IExportFileWriterInternal()
        {
            Dispose(disposing: false);
        }
    }
}

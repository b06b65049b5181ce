/*
 * Wraps one native change record from a document comparison. Managed code can read the change's
 * kind, its modification type, where it sits in the reference and the user document, and its text
 * or picture detail. A wrapper either wraps an existing native pointer or copies a struct, owns
 * the copy and registers itself in NativeToManagedMap. Each getter reads a function pointer from
 * the table saved at construction, calls it through a delegate with the instance pointer, and
 * throws via Marshal.ThrowExceptionForHR on a failing HRESULT. Interface results come back through
 * an out pointer and are wrapped by __CreateInstance; a zero pointer gives null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Every offset below is a byte offset into the function table in 8-byte steps. So 8 and 16 are
    /// slots 1 and 2 (AddRef, Release), and 56 is slot 7, the lowest slot this class reads for its
    /// own getters.
    /// </summary>
    internal unsafe class IChangeInternal : IChange, IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block exactly the size of the struct and copies the struct into
        /// it. The wrapper then points at native memory the garbage collector never moves.
        /// </summary>
        private static void* __CopyValue(IChange.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IChange.__Internal));
            *((IChange.__Internal*) ptr) = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance already holds the new block's
        /// address when it becomes the NativeToManagedMap key. The flag records that this wrapper
        /// owns that block.
        /// </summary>
        internal IChangeInternal(IChange.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Only wraps the given pointer; it neither sets the ownership flag nor registers the
        /// wrapper in the map.
        /// </summary>
        internal IChangeInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the native address as the function table
            // pointer and keeps it. Every later call looks up its slot in this saved table.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 56 );
            var ___GetApplication_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ptr always starts at zero because __result0 is still null at this point; the
            // native call writes the engine pointer into it through __ptrRef.
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IEngineInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetApplication_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            // A call that succeeds but leaves the pointer at zero returns null instead of a
            // wrapper.
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 8 (64 / 8). The native call writes the enum straight into the local through its
        /// address, and the local is read only after the HRESULT passed the check.
        /// </summary>
        public override global::FREngine.DocumentChangeTypeEnum GetChangeType()
        {
            global::FREngine.DocumentChangeTypeEnum __result0;
            var __outParam_ptr0 = &__result0;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 64 );
            var ___GetChangeType_delegate = (Delegates.Func_int_IntPtr_FREngine_DocumentChangeTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_FREngine_DocumentChangeTypeEnumPtr));
            var ___ret = ___GetChangeType_delegate(__Instance + __PointerAdjustment, __outParam_ptr0);
            Marshal.ThrowExceptionForHR(___ret);
            return __result0;
        }
        /// <summary>
        /// Slot 9 (72 / 8), with the same write-through-address pattern as GetChangeType.
        /// </summary>
        public override global::FREngine.ModificationTypeEnum GetModificationType()
        {
            global::FREngine.ModificationTypeEnum __result0;
            var __outParam_ptr0 = &__result0;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 72 );
            var ___GetModificationType_delegate = (Delegates.Func_int_IntPtr_FREngine_ModificationTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_FREngine_ModificationTypeEnumPtr));
            var ___ret = ___GetModificationType_delegate(__Instance + __PointerAdjustment, __outParam_ptr0);
            Marshal.ThrowExceptionForHR(___ret);
            return __result0;
        }
        /// <summary>
        /// Slot 10 (80 / 8): the change's location on the reference side, wrapped as
        /// IChangeLocation, or null for a zero pointer.
        /// </summary>
        public override global::FREngine.IChangeLocation GetReferenceLocation()
        {
            global::FREngine.IChangeLocation __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 80 );
            var ___GetReferenceLocation_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangeLocationInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetReferenceLocation_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChangeLocation.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 11 (88 / 8): the same as GetReferenceLocation, but for the user side.
        /// </summary>
        public override global::FREngine.IChangeLocation GetUserLocation()
        {
            global::FREngine.IChangeLocation __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 88 );
            var ___GetUserLocation_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangeLocationInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetUserLocation_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChangeLocation.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 12 (96 / 8). Returns null whenever the native side hands back a zero pointer
        /// without a failing HRESULT.
        /// </summary>
        public override global::FREngine.ITextChange GetAsTextChange()
        {
            global::FREngine.ITextChange __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 96 );
            var ___GetAsTextChange_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.ITextChangeInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetAsTextChange_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.ITextChange.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 13 (104 / 8), handled like GetAsTextChange but wrapped as IPictureChange.
        /// </summary>
        public override global::FREngine.IPictureChange GetAsPictureChange()
        {
            global::FREngine.IPictureChange __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 104 );
            var ___GetAsPictureChange_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IPictureChangeInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetAsPictureChange_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IPictureChange.__CreateInstance(__ptr);
            return __result0;
        }

        /// <summary>
        /// Slot 1 raises the native reference count. The return value is whatever count the native
        /// side reports.
        /// </summary>
        public virtual uint AddRef()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 );
            var ___AddRef_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___AddRef_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Slot 2 lowers the native reference count. Dispose(bool) calls it, so the first disposal
        /// gives up the one reference.
        /// </summary>
        public virtual uint Release()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 );
            var ___Release_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___Release_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose keeps the finalizer from calling
        /// Release a second time for the same reference.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs first, while __Instance still holds the pointer, and on both paths:
        /// disposing is true from Dispose() and false from the finalizer.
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
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~IChangeInternal()
        {
            Dispose(false);
        }
    }
}

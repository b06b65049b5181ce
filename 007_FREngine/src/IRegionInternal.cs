/*
 * Exposes a native region object to managed code by calling its methods directly through the
 * object's virtual function table. Each wrapper reads a function pointer from a fixed slot of the
 * table captured at construction, turns it into a delegate, and calls it with the native instance
 * pointer as the first argument. Every native call except the reference-count pair returns an
 * HRESULT, which becomes a managed exception when it signals failure, and results come back
 * through pointers to locals. Interface results are wrapped in new managed objects, and disposal
 * drops one native reference through the Release slot.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
#pragma warning disable CS0108, CS0162, CS0219, CS0649, CS1066, CS1591, CS1573

namespace FREngine
{
    /// <summary>
    /// Overrides every region member from the base type and dispatches each to a native slot
    /// numbered 7 through 29, plus slots 1 and 2 for reference counting.
    /// </summary>
    internal unsafe class IRegionInternal : global::FREngine.IRegion, IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block exactly the size of the struct with AllocHGlobal and copies
        /// the value bits into it. The block lives outside the garbage-collected heap, so the
        /// returned pointer stays valid until something frees it.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IRegion.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IRegion.__Internal));
            *(global::FREngine.IRegion.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Builds a wrapper around a fresh unmanaged copy of the given struct, so the native object
        /// passed by value gets a stable address.
        /// </summary>
        internal IRegionInternal(global::FREngine.IRegion.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The copy was allocated here, so this wrapper is marked as its owner.
            __ownsNativeInstance = true;
            // Registering under the instance pointer lets later lookups for the same native
            // address find this wrapper instead of creating another.
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Adopts an existing native pointer as it is; the base is given a null pointer so it sets
        /// up no native object of its own.
        /// </summary>
        internal IRegionInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            // No adjustment means every call passes the native address exactly as received.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            var vfptrs = new void*[1];
            // The first pointer-sized word of a COM-style object is its function-table pointer; it
            // is read once here, so every later call goes through the table seen at construction.
            var ptrToVTables = *(IntPtr*) __Instance;
            vfptrs[0] = (void*) ptrToVTables;
            __OriginalVTables = vfptrs;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // Slot 7 is element 7 of the pointer array, so its address is the table start plus 7 *
            // IntPtr.Size, 56 bytes in a 64-bit process. Slots 0 to 2 are the standard IUnknown
            // methods, two of which are wrapped further down.
            var __slot = *((void**) __OriginalVTables[0] + 7);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null here, so __arg0 always starts as IntPtr.Zero; the native method
            // writes the engine pointer into it through the address passed as ___ret.
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = new IntPtr(&__arg0);
            var __result0 = ___del(__Instance + __PointerAdjustment, ___ret);
            // ThrowExceptionForHR throws only for negative HRESULTs; 0 returns normally, and so
            // does a positive success code such as 1.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer left after a successful call gives null instead of a wrapper.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0, false);
            return __ret;
        }
        /// <summary>
        /// Adds a rectangle given by its four edges, passed through unchanged; nothing here checks
        /// that Left is at most Right or Top at most Bottom, so ordering rules are left to the
        /// native method.
        /// </summary>
        public override void AddRect(int Left, int Top, int Right, int Bottom)
        {
            var __slot = *((void**) __OriginalVTables[0] + 8);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int));
            var __result0 = ___del(__Instance + __PointerAdjustment, Left, Top, Right, Bottom);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// Clears the region in place through slot 9; no arguments beyond the instance pointer.
        /// </summary>
        public override void MakeEmpty()
        {
            var __slot = *((void**) __OriginalVTables[0] + 9);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// Reports how many rectangles the region holds. The count is written into a stack local
        /// through its address; stack locals are never moved by the collector, so no pinning is
        /// needed.
        /// </summary>
        public override int GetCount()
        {
            var __Count = default(int);
            var __slot = *((void**) __OriginalVTables[0] + 10);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            int* __arg0 = &__Count;
            var __result0 = ___del(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __Count;
        }
        /// <summary>
        /// Returns one coordinate of the rectangle at Index. The index is passed unchecked, so
        /// whether a value outside 0 to GetCount() - 1 is rejected is up to the native method, and
        /// only a failing HRESULT turns that into an exception.
        /// </summary>
        public override int get_Left(int Index)
        {
            var __Out = default(int);
            var __slot = *((void**) __OriginalVTables[0] + 11);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_intPtr));
            int* __arg1 = &__Out;
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, __arg1);
            Marshal.ThrowExceptionForHR(__result0);
            return __Out;
        }
        /// <summary>
        /// Same out-pointer pattern as get_Left, using slot 12 for the top edge.
        /// </summary>
        public override int get_Top(int Index)
        {
            var __Out = default(int);
            var __slot = *((void**) __OriginalVTables[0] + 12);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_intPtr));
            int* __arg1 = &__Out;
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, __arg1);
            Marshal.ThrowExceptionForHR(__result0);
            return __Out;
        }
        /// <summary>
        /// Same pattern through slot 13 for the right edge.
        /// </summary>
        public override int get_Right(int Index)
        {
            var __Out = default(int);
            var __slot = *((void**) __OriginalVTables[0] + 13);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_intPtr));
            int* __arg1 = &__Out;
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, __arg1);
            Marshal.ThrowExceptionForHR(__result0);
            return __Out;
        }
        /// <summary>
        /// Same pattern through slot 14 for the bottom edge; a rectangle is read in full by calling
        /// all four getters with one index.
        /// </summary>
        public override int get_Bottom(int Index)
        {
            var __Out = default(int);
            var __slot = *((void**) __OriginalVTables[0] + 14);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_intPtr));
            int* __arg1 = &__Out;
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, __arg1);
            Marshal.ThrowExceptionForHR(__result0);
            return __Out;
        }
        /// <summary>
        /// Replaces this region's content from another through slot 15. A null From is sent as a
        /// zero pointer, and the other wrapper's __Instance is used without any pointer adjustment.
        /// </summary>
        public override void CopyFrom(global::FREngine.IRegion From)
        {
            var __slot = *((void**) __OriginalVTables[0] + 15);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = From is null ? IntPtr.Zero : From.__Instance;
            var __result0 = ___del(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// Path is handed straight to the delegate, so how the string is marshalled is fixed by
        /// that delegate type, shared with LoadFromFile.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = *((void**) __OriginalVTables[0] + 16);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// Reads the region back through slot 17 with the same delegate type and string handling as
        /// SaveToFile.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = *((void**) __OriginalVTables[0] + 17);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// Uses the same zero-initialised out pointer as GetApplication; the result is wrapped as a
        /// handle object, or null if the native call succeeds but leaves the pointer zero.
        /// </summary>
        public override global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = null;
            var __slot = *((void**) __OriginalVTables[0] + 18);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = new IntPtr(&__arg0);
            var __result0 = ___del(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__arg0, false);
            return __ret;
        }
        /// <summary>
        /// The handle is passed as a 64-bit integer exactly as given, with no conversion or
        /// validation on the managed side.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *((void**) __OriginalVTables[0] + 19);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_long));
            var __result0 = ___del(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// The flag starts false, so a successful call that writes nothing reports a non-empty
        /// region.
        /// </summary>
        public override bool GetIsEmpty()
        {
            var __Empty = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 20);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment, ref __Empty);
            Marshal.ThrowExceptionForHR(__result0);
            return __Empty;
        }
        /// <summary>
        /// Compares with another region through slot 21; a null argument becomes a zero pointer,
        /// and the outcome for it rests with the native method.
        /// </summary>
        public override bool IsEqual(global::FREngine.IRegion Region)
        {
            var __Equal = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 21);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_boolPtr));
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var __result0 = ___del(__Instance + __PointerAdjustment, __arg0, ref __Equal);
            Marshal.ThrowExceptionForHR(__result0);
            return __Equal;
        }
        /// <summary>
        /// Tests containment of another region through slot 22, using the same null-to-zero
        /// conversion and false-initialised result as IsEqual.
        /// </summary>
        public override bool IsRegionInRegion(global::FREngine.IRegion Region)
        {
            var __Include = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 22);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_boolPtr));
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var __result0 = ___del(__Instance + __PointerAdjustment, __arg0, ref __Include);
            Marshal.ThrowExceptionForHR(__result0);
            return __Include;
        }
        /// <summary>
        /// Rectangle test through slot 23; it is a separate native method from
        /// HasIntersectionWithRect in slot 26, even though both store into a local with the same
        /// name.
        /// </summary>
        public override bool IsRectInRegion(int Left, int Top, int Right, int Bottom)
        {
            var __Intersect = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 23);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int_boolPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment, Left, Top, Right, Bottom, ref __Intersect);
            Marshal.ThrowExceptionForHR(__result0);
            return __Intersect;
        }
        /// <summary>
        /// Point test through slot 24; the result starts false and is filled through a ref
        /// argument.
        /// </summary>
        public override bool IsPointInRegion(int X, int Y)
        {
            var __Include = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 24);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_int_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int_boolPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment, X, Y, ref __Include);
            Marshal.ThrowExceptionForHR(__result0);
            return __Include;
        }
        /// <summary>
        /// Overlap test against another region through slot 25, taking the region pointer the same
        /// way as IsEqual.
        /// </summary>
        public override bool HasIntersectionWithRegion(global::FREngine.IRegion Region)
        {
            var __Intersect = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 25);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_boolPtr));
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var __result0 = ___del(__Instance + __PointerAdjustment, __arg0, ref __Intersect);
            Marshal.ThrowExceptionForHR(__result0);
            return __Intersect;
        }
        /// <summary>
        /// Overlap test against four edges through slot 26, with the same argument order Left, Top,
        /// Right, Bottom as AddRect.
        /// </summary>
        public override bool HasIntersectionWithRect(int Left, int Top, int Right, int Bottom)
        {
            var __Intersect = default(bool);
            var __slot = *((void**) __OriginalVTables[0] + 26);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int_boolPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int_boolPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment, Left, Top, Right, Bottom, ref __Intersect);
            Marshal.ThrowExceptionForHR(__result0);
            return __Intersect;
        }
        /// <summary>
        /// Returns the bounding box as a new rectangle wrapper, following the out-pointer pattern
        /// of GetApplication; null if the native side leaves the pointer zero.
        /// </summary>
        public override global::FREngine.IFRRectangle GetBoundingRectangle()
        {
            global::FREngine.IFRRectangle __Rectangle = null;
            var __slot = *((void**) __OriginalVTables[0] + 27);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __Rectangle is null ? IntPtr.Zero : __Rectangle.__Instance;
            var ___ret = new IntPtr(&__arg0);
            var __result0 = ___del(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__result0);
            __Rectangle = __arg0 == IntPtr.Zero ? null : global::FREngine.IFRRectangle.__CreateInstance(__arg0, false);
            return __Rectangle;
        }
        /// <summary>
        /// Merges another region into this one through slot 28; null is sent as a zero pointer.
        /// </summary>
        public override void AddRegion(global::FREngine.IRegion Region)
        {
            var __slot = *((void**) __OriginalVTables[0] + 28);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var __result0 = ___del(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        /// <summary>
        /// Removes the area of the given rectangle through slot 29, taking edges in the same order
        /// as AddRect.
        /// </summary>
        public override void CutRect(int Left, int Top, int Right, int Bottom)
        {
            var __slot = *((void**) __OriginalVTables[0] + 29);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int));
            var __result0 = ___del(__Instance + __PointerAdjustment, Left, Top, Right, Bottom);
            Marshal.ThrowExceptionForHR(__result0);
        }

        #region COM Methods
        
        /// <summary>
        /// Increments the native reference count through slot 1. The return value is the count, not
        /// an HRESULT, so it is returned without ThrowExceptionForHR; the instance pointer is
        /// passed without __PointerAdjustment.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *((void**) __OriginalVTables[0] + 1);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <summary>
        /// Decrements the native reference count through slot 2 and returns the new count.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *((void**) __OriginalVTables[0] + 2);
            var ___ptr = new IntPtr(__slot);
            var ___del = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(___ptr, typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }
        
        #endregion

        /// <summary>
        /// Suppressing finalization after disposing stops the finalizer from running Dispose(false)
        /// later and releasing the native reference a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Runs on both the explicit and the finalizer path, so one native reference is dropped
        /// whichever way disposal happens; Release runs before the base class disposes its own
        /// state.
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
        /// Only reached when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~IRegionInternal()
        {
            Dispose(disposing: false);
        }
    }
}

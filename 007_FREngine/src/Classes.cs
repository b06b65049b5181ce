/*
 * Wraps native table-cell collections, single table separators and separator collections as
 * managed objects. Each call looks up a function pointer in the native object's method table,
 * turns it into a delegate and invokes it with the native this-pointer. A wrapper is built either
 * from a raw native pointer, keeping only the vtable pointer found there, or from a struct value
 * that is first copied into unmanaged memory and then registered in a native-to-managed map.
 * Methods returning objects pass the address of a local pointer as an out slot and wrap what the
 * native side writes there, giving null for a zero pointer. Failing status codes become
 * exceptions, and both Dispose and the finalizer call Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Wrapper for a native cell collection; the offsets it reads are byte offsets of 8-byte table
    /// entries, so offset 64 is entry 8 counted from zero, and nothing between Release at 16 and
    /// offset 56 is called here.
    /// </summary>
    internal unsafe class ITableCellsInternal : ITableCells
    {
        #region Constructors

        /// <summary>
        /// Copies the struct by value into a block from AllocHGlobal sized by sizeof the struct, so
        /// the wrapper points at its own unmanaged copy and not at the caller's value.
        /// </summary>
        private static void* __CopyValue(ITableCells.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITableCells.__Internal));
            *(ITableCells.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance and the vtable snapshot already
        /// refer to the fresh copy before it is flagged as owned and registered.
        /// </summary>
        internal ITableCellsInternal(ITableCells.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address so that pointer can later be mapped
            // back to this managed object.
            IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Takes the pointer as given, with no copy and no AddRef call.
        /// </summary>
        internal ITableCellsInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // A zero adjustment means every call passes __Instance unchanged as the native
            // this-pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the native address, which in COM layout is the
            // vtable pointer; it is read once, and every later call resolves methods through this
            // stored value.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns the cell at Index through the entry at offset 64; a failing status throws, and a
        /// success that writes a zero pointer yields null.
        /// </summary>
        public override ITableCell GetElement(int Index)
        {
            ITableCell ___return = null;

            // Dereferences vtable + 64 to get the function pointer; with 8-byte entries that is
            // entry 8.
            var ___ptrGetElement = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 64));
            var ___delegateGetElement = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetElement), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // ___return is still null here, so this slot always starts as IntPtr.Zero; its address
            // becomes the out parameter the native call fills.
            var __return2 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr2 = new IntPtr(&__return2);
            var __ret = ___delegateGetElement(__Instance + __PointerAdjustment, Index, ___ptr2);
            // Checked before the slot is read, so a failing call never wraps a pointer; HRESULT 0
            // passes, while any negative value throws.
            Marshal.ThrowExceptionForHR(__ret);
            // Wraps the written pointer with ITableCell.__CreateInstance; zero maps to null.
            ___return = __return2 == IntPtr.Zero ? null : ITableCell.__CreateInstance(__return2);

            return ___return;
        }

        /// <summary>
        /// Fetches the owning engine through offset 72, using the same zero-initialised out slot
        /// and null-on-zero wrapping as GetElement.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine ___return = null;

            var ___ptrGetApplication = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 72));
            var ___delegateGetApplication = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetApplication), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __return3 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr3 = new IntPtr(&__return3);
            var __ret = ___delegateGetApplication(__Instance + __PointerAdjustment, ___ptr3);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return3 == IntPtr.Zero ? null : IEngine.__CreateInstance(__return3);

            return ___return;
        }

        /// <summary>
        /// Reads the number of cells at offset 80 by letting the native call write straight into
        /// the local int through its address.
        /// </summary>
        public override int GetCount()
        {
            var ___return = default(int);

            var ___ptrGetCount = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 80));
            var ___delegateGetCount = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetCount), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The address of the stack local is passed directly; on failure the exception replaces
            // the default 0.
            var __ret = ___delegateGetCount(__Instance + __PointerAdjustment, &___return);
            Marshal.ThrowExceptionForHR(__ret);

            return ___return;
        }

        /// <summary>
        /// Same argument shape and wrapping as GetElement, but reaches the entry at offset 88
        /// instead of 64.
        /// </summary>
        public override ITableCell Item(int Index)
        {
            ITableCell ___return = null;

            var ___ptrItem = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 88));
            var ___delegateItem = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrItem), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __return4 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr4 = new IntPtr(&__return4);
            var __ret = ___delegateItem(__Instance + __PointerAdjustment, Index, ___ptr4);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return4 == IntPtr.Zero ? null : ITableCell.__CreateInstance(__return4);

            return ___return;
        }

        /// <summary>
        /// Passes the four bounds to offset 96 in Left, Top, Right, Bottom order; the managed side
        /// does no range check.
        /// </summary>
        public override void Merge(int Left, int Top, int Right, int Bottom)
        {
            var ___ptrMerge = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 96));
            var ___delegateMerge = (Delegates.Func_int_IntPtr_int_int_int_int)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrMerge), typeof(Delegates.Func_int_IntPtr_int_int_int_int));
            var __ret = ___delegateMerge(__Instance + __PointerAdjustment, Left, Top, Right, Bottom);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Mirrors Merge with the same argument order, through offset 104 instead of 96.
        /// </summary>
        public override void Split(int Left, int Top, int Right, int Bottom)
        {
            var ___ptrSplit = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 104));
            var ___delegateSplit = (Delegates.Func_int_IntPtr_int_int_int_int)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrSplit), typeof(Delegates.Func_int_IntPtr_int_int_int_int));
            var __ret = ___delegateSplit(__Instance + __PointerAdjustment, Left, Top, Right, Bottom);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Hands the X, Y pair to offset 112 and returns the index the native side writes back;
        /// what a miss produces is decided natively.
        /// </summary>
        public override int IndexOf(int X, int Y)
        {
            var ___return = default(int);

            var ___ptrIndexOf = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 112));
            var ___delegateIndexOf = (Delegates.Func_int_IntPtr_int_int_intPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrIndexOf), typeof(Delegates.Func_int_IntPtr_int_int_intPtr));
            var __ret = ___delegateIndexOf(__Instance + __PointerAdjustment, X, Y, &___return);
            Marshal.ThrowExceptionForHR(__ret);

            return ___return;
        }

        /// <summary>
        /// Creates the native enumerator through offset 56, the entry just before GetElement, then
        /// tags the wrapper with the element type.
        /// </summary>
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator ___return = null;

            var ___ptrget__NewEnum = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 56));
            var ___delegateget__NewEnum = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrget__NewEnum), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __return5 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr5 = new IntPtr(&__return5);
            // Passes __Instance without __PointerAdjustment; because the constructor sets the
            // adjustment to 0, this is the same pointer the other methods pass.
            var __ret = ___delegateget__NewEnum(__Instance, ___ptr5);
            Marshal.ThrowExceptionForHR(__ret);
            // The wrapper is cast to IEnumeratorInternal so that ITableCell can be recorded as its
            // element type and its unknown offset set to 0.
            ___return = __return5 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__return5);
            ((global::FREngine.IEnumeratorInternal)___return).CollectionElementType = typeof(ITableCell);
            ((global::FREngine.IEnumeratorInternal)___return).UnknownOffset = 0;

            return ___return;
        }
        #endregion

        #region IUnknown implementation

        /// <summary>
        /// Increments the native reference count through IUnknown's second entry at offset 8 and
        /// returns the count the native side reports.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___ptr = (void*)(*(void**)((IntPtr)__OriginalVTables[0] + 8));
            var ___del = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___del((IntPtr)__Instance);
            return ___ret;
        }

        /// <summary>
        /// Decrements the count through offset 16, IUnknown's third entry; the returned count comes
        /// from the native object.
        /// </summary>
        public virtual uint Release()
        {
            var ___ptr = (void*)(*(void**)((IntPtr)__OriginalVTables[0] + 16));
            var ___del = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___del((IntPtr)__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization after the disposing pass keeps the finalizer from running
        /// Dispose(false) and calling Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release goes first, so the native call uses this wrapper's pointer before the base
            // disposal runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Runs only if Dispose was never called, and then it also releases the native reference.
        /// </summary>
        ~ITableCellsInternal()
        {
            Dispose(disposing: false);
        }
        #endregion
    }
}
namespace FREngine
{
    /// <summary>
    /// Wrapper for one native separator; its own methods start at offset 56 with GetApplication, so
    /// its entry numbering differs from that of the collections.
    /// </summary>
    internal unsafe class ITableSeparatorInternal : ITableSeparator
    {
        #region Constructors

        /// <summary>
        /// Same by-value copy into unmanaged memory as for the cell collection, sized for the
        /// separator struct.
        /// </summary>
        private static void* __CopyValue(ITableSeparator.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITableSeparator.__Internal));
            *(ITableSeparator.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ITableSeparatorInternal(ITableSeparator.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Unlike the two collections, this registers through the unqualified
            // NativeToManagedMap.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Same pointer-only setup as the collections: no copy, no AddRef, and the vtable read once
        /// from the first word.
        /// </summary>
        internal ITableSeparatorInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns the owning engine through offset 56, or null if the native side writes a zero
        /// pointer.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine ___return = null;

            var ___ptrGetApplication = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 56));
            var ___delegateGetApplication = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetApplication), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __return6 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr6 = new IntPtr(&__return6);
            var __ret = ___delegateGetApplication(__Instance + __PointerAdjustment, ___ptr6);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return6 == IntPtr.Zero ? null : IEngine.__CreateInstance(__return6);

            return ___return;
        }

        /// <summary>
        /// Reads the separator's position from offset 64 into a local int; a failing status throws
        /// instead of returning 0.
        /// </summary>
        public override int GetPosition()
        {
            var ___return = default(int);

            var ___ptrget_Position = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 64));
            var ___delegateget_Position = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrget_Position), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ret = ___delegateget_Position(__Instance + __PointerAdjustment, &___return);
            Marshal.ThrowExceptionForHR(__ret);

            return ___return;
        }

        /// <summary>
        /// Writes Value through offset 72 without a managed check, so any range rule is enforced
        /// only on the native side.
        /// </summary>
        public override void PutPosition(int Value)
        {
            var ___ptrput_Position = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 72));
            var ___delegateput_Position = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrput_Position), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = ___delegateput_Position(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads the TableSeparatorTypeEnum for Index from offset 80; the native call writes the
        /// enum directly into the local through its address.
        /// </summary>
        public override TableSeparatorTypeEnum get_Type(int Index)
        {
            var ___return = default(TableSeparatorTypeEnum);

            var ___ptrget_Type_0 = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 80));
            var ___delegateget_Type_0 = (Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnumPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrget_Type_0), typeof(Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnumPtr));
            var __ret = ___delegateget_Type_0(__Instance + __PointerAdjustment, Index, &___return);
            Marshal.ThrowExceptionForHR(__ret);

            return ___return;
        }

        /// <summary>
        /// Passes Index and type to offset 88; unlike SetType, it takes no Count.
        /// </summary>
        public override void set_Type(int Index, TableSeparatorTypeEnum type)
        {
            var ___ptrput_Type = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 88));
            var ___delegateput_Type = (Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnum)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrput_Type), typeof(Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnum));
            var __ret = ___delegateput_Type(__Instance + __PointerAdjustment, Index, type);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Passes Coord, NewType and Count to offset 96; leaving Count out sends 1, so SetType(120,
        /// t) sends 120, t, 1.
        /// </summary>
        public override void SetType(int Coord, TableSeparatorTypeEnum NewType, int Count = 1)
        {
            var ___ptrSetType = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 96));
            var ___delegateSetType = (Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnum_int)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrSetType), typeof(Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnum_int));
            var __ret = ___delegateSetType(__Instance + __PointerAdjustment, Coord, NewType, Count);
            Marshal.ThrowExceptionForHR(__ret);
        }
        #endregion

        #region IUnknown implementation

        /// <summary>
        /// IUnknown AddRef at offset 8, the same as in the cell collection.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___ptr = (void*)(*(void**)((IntPtr)__OriginalVTables[0] + 8));
            var ___del = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___del((IntPtr)__Instance);
            return ___ret;
        }

        /// <summary>
        /// IUnknown Release at offset 16; Dispose reaches it on both the explicit and the finalizer
        /// path.
        /// </summary>
        public virtual uint Release()
        {
            var ___ptr = (void*)(*(void**)((IntPtr)__OriginalVTables[0] + 16));
            var ___del = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___del((IntPtr)__Instance);
            return ___ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases the native separator, then lets the base finish; it is called with true from
        /// Dispose and with false from the finalizer.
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
        /// Finalizer path: releases the native separator if Dispose was not called.
        /// </summary>
        ~ITableSeparatorInternal()
        {
            Dispose(disposing: false);
        }
        #endregion
    }
}
namespace FREngine
{
    /// <summary>
    /// Wrapper for a native separator collection; read access matches the cell collection at
    /// offsets 56 to 88, while offsets 96 to 120 add deletion, insertion and lookup by reference.
    /// </summary>
    internal unsafe class ITableSeparatorsInternal : ITableSeparators
    {
        #region Constructors

        private static void* __CopyValue(ITableSeparators.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITableSeparators.__Internal));
            *(ITableSeparators.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns its copied struct and registers through IEnumerable.NativeToManagedMap, as the cell
        /// collection does.
        /// </summary>
        internal ITableSeparatorsInternal(ITableSeparators.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        internal ITableSeparatorsInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns the separator at Index from offset 64, wrapped by
        /// ITableSeparator.__CreateInstance; a zero pointer gives null.
        /// </summary>
        public override ITableSeparator GetElement(int Index)
        {
            ITableSeparator ___return = null;

            var ___ptrGetElement = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 64));
            var ___delegateGetElement = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetElement), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __return7 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr7 = new IntPtr(&__return7);
            var __ret = ___delegateGetElement(__Instance + __PointerAdjustment, Index, ___ptr7);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return7 == IntPtr.Zero ? null : ITableSeparator.__CreateInstance(__return7);

            return ___return;
        }

        public override IEngine GetApplication()
        {
            IEngine ___return = null;

            var ___ptrGetApplication = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 72));
            var ___delegateGetApplication = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetApplication), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __return8 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr8 = new IntPtr(&__return8);
            var __ret = ___delegateGetApplication(__Instance + __PointerAdjustment, ___ptr8);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return8 == IntPtr.Zero ? null : IEngine.__CreateInstance(__return8);

            return ___return;
        }

        /// <summary>
        /// The count comes from offset 80, the same entry the cell collection uses.
        /// </summary>
        public override int GetCount()
        {
            var ___return = default(int);

            var ___ptrGetCount = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 80));
            var ___delegateGetCount = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrGetCount), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ret = ___delegateGetCount(__Instance + __PointerAdjustment, &___return);
            Marshal.ThrowExceptionForHR(__ret);

            return ___return;
        }

        public override ITableSeparator Item(int Index)
        {
            ITableSeparator ___return = null;

            var ___ptrItem = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 88));
            var ___delegateItem = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrItem), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __return9 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr9 = new IntPtr(&__return9);
            var __ret = ___delegateItem(__Instance + __PointerAdjustment, Index, ___ptr9);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return9 == IntPtr.Zero ? null : ITableSeparator.__CreateInstance(__return9);

            return ___return;
        }

        /// <summary>
        /// Removes the separator at Index through offset 96; a failing status throws before the
        /// method returns.
        /// </summary>
        public override void DeleteAt(int Index)
        {
            var ___ptrDeleteAt = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 96));
            var ___delegateDeleteAt = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrDeleteAt), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = ___delegateDeleteAt(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Clears the collection through offset 104, passing nothing but the this-pointer.
        /// </summary>
        public override void DeleteAll()
        {
            var ___ptrDeleteAll = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 104));
            var ___delegateDeleteAll = (Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrDeleteAll), typeof(Delegates.Func_int_IntPtr));
            var __ret = ___delegateDeleteAll(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Creates a separator at Position through offset 112 and wraps the pointer written into
        /// the out slot, so the caller receives the new separator directly.
        /// </summary>
        public override ITableSeparator AddNew(int Position)
        {
            ITableSeparator ___return = null;

            var ___ptrAddNew = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 112));
            var ___delegateAddNew = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrAddNew), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __return10 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr10 = new IntPtr(&__return10);
            var __ret = ___delegateAddNew(__Instance + __PointerAdjustment, Position, ___ptr10);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return10 == IntPtr.Zero ? null : ITableSeparator.__CreateInstance(__return10);

            return ___return;
        }

        /// <summary>
        /// Finds a wrapper's native pointer in the collection through offset 120 and returns the
        /// index written back.
        /// </summary>
        public override int IndexOf(ITableSeparator Separator)
        {
            var ___return = default(int);

            var ___ptrIndexOf = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 120));
            var ___delegateIndexOf = (Delegates.Func_int_IntPtr_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrIndexOf), typeof(Delegates.Func_int_IntPtr_IntPtr_intPtr));
            // A null Separator is sent as IntPtr.Zero instead of being dereferenced, which leaves
            // the response to the native side.
            var __ret = ___delegateIndexOf(__Instance + __PointerAdjustment, ReferenceEquals(Separator, null) ? IntPtr.Zero : Separator.__Instance, &___return);
            Marshal.ThrowExceptionForHR(__ret);

            return ___return;
        }

        /// <summary>
        /// Same enumerator creation as for cells, but records ITableSeparator as the element type.
        /// </summary>
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator ___return = null;

            var ___ptrget__NewEnum = (void*) (*(void**) ((IntPtr) __OriginalVTables[0] + 56));
            var ___delegateget__NewEnum = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(___ptrget__NewEnum), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __return11 = ___return == null ? System.IntPtr.Zero : ___return.__Instance;
            var ___ptr11 = new IntPtr(&__return11);
            var __ret = ___delegateget__NewEnum(__Instance, ___ptr11);
            Marshal.ThrowExceptionForHR(__ret);
            ___return = __return11 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__return11);
            ((global::FREngine.IEnumeratorInternal)___return).CollectionElementType = typeof(ITableSeparator);
            ((global::FREngine.IEnumeratorInternal)___return).UnknownOffset = 0;

            return ___return;
        }
        #endregion

        #region IUnknown implementation

        public virtual uint AddRef()
        {
            var ___ptr = (void*)(*(void**)((IntPtr)__OriginalVTables[0] + 8));
            var ___del = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___del((IntPtr)__Instance);
            return ___ret;
        }

        public virtual uint Release()
        {
            var ___ptr = (void*)(*(void**)((IntPtr)__OriginalVTables[0] + 16));
            var ___del = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___del((IntPtr)__Instance);
            return ___ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release comes first for the collection too, followed by base disposal.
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
        /// Finalizer path: releases the native collection if Dispose was not called.
        /// </summary>
        ~ITableSeparatorsInternal()
        {
            Dispose(disposing: false);
        }
        #endregion
    }
}

/*
 * Wraps a native separator-group object and calls its functions directly through the object's
 * function table. Each call reads a slot from the table captured at construction and turns that
 * address into a delegate. It then passes the native instance address and the arguments, and
 * converts a failing HRESULT into an exception. Interface pointers the native side writes back are
 * wrapped in managed objects, or become null when left zero. Slots 30 to 36 serve the collection
 * of separator blocks, 7 to 29 the shared block members, and 1 and 2 the reference count that
 * Dispose and the finalizer drop.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    
    internal unsafe class ISeparatorGroupInternal : ISeparatorGroup, IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into unmanaged memory from Marshal.AllocHGlobal, so the
        /// wrapper points at memory that outlives the argument. The block is sized by sizeof of the
        /// struct, so it holds exactly one copy.
        /// </summary>
        private static void* __CopyValue(ISeparatorGroup.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ISeparatorGroup.__Internal));
            *(ISeparatorGroup.__Internal*) ret = native;
            // The raw pointer goes to the chained constructor, which stores it as __Instance.
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a fresh unmanaged copy of the struct. It marks the copy as owned
        /// by this wrapper and records the wrapper in the shared IBlock map under its native
        /// address.
        /// </summary>
        internal ISeparatorGroupInternal(ISeparatorGroup.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // This runs after the chained constructor has set __Instance, so the ownership flag
            // and the map key both refer to the copied block.
            __ownsNativeInstance = true;
            IBlock.NativeToManagedMap[__Instance] = this;
        }
        
		/// <summary>
		/// Adopts an existing native object without copying. The pointer becomes __Instance, and
		/// the first pointer-sized word at that address, the object's function table, is saved once
		/// for every later call.
		/// </summary>
		internal ISeparatorGroupInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            // With a zero adjustment, __Instance + __PointerAdjustment and plain __Instance name
            // the same address. That is why the collection methods and the block methods reach the
            // same object although they build the address differently.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Only the table read here is ever used, because every method indexes
            // __OriginalVTables[0], so slot numbers must match the native layout exactly. A slot's
            // byte offset is its index times the pointer size: slot 30 sits 240 bytes into the
            // table in a 64-bit process.
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) __Instance };
        }

        // Method(s)
        public override ISeparatorBlock GetElement(int Index)
        {
            // ret starts null, so __arg0 starts as a zero pointer. Its address is the out
            // parameter that the native call fills with the element's interface pointer.
            ISeparatorBlock ret = default;
            // Slot 30 fetches an element by Index. Item uses slot 33 with the same signature and
            // the same handling of the result.
            var __slot = ((void**) __OriginalVTables[0])[30];
            var __ptr = new IntPtr(__slot);
            // GetDelegateForFunctionPointer turns the raw slot address into a callable delegate.
            // Its declared signature must match the native function: instance address, int index
            // and out pointer, returning an int HRESULT.
            var __delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate((__Instance + __PointerAdjustment), Index, __ptrArg0);
            // ThrowExceptionForHR throws for a failure HRESULT and returns for success codes, so
            // the lines below run only after the native call succeeded.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer left by a successful call gives null instead of a wrapper, so callers
            // must check the result.
            if (__arg0 != IntPtr.Zero)
                ret = ISeparatorBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// Returns the native enumerator over the group's blocks, read through slot 31 and wrapped
        /// by IEnumerator.__CreateInstance.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            IEnumerator ret = default;
            var __slot = ((void**) __OriginalVTables[0])[31];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            // The native call writes the enumerator's interface pointer into __arg0 through
            // __ptrArg0.
            var __ret = __delegate((__Instance + __PointerAdjustment), __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            // The code casts the result to IEnumeratorInternal, so __CreateInstance must produce
            // that type. Before returning the enumerator, it records ISeparatorBlock as the
            // element type and sets the offset to zero.
            if (__arg0 != IntPtr.Zero)
                ret = IEnumerator.__CreateInstance(__arg0);
            else
                ret = null;
            ((IEnumeratorInternal) ret).CollectionElementType = typeof(ISeparatorBlock);
            ((IEnumeratorInternal) ret).UnknownOffset = 0;
            return ret;
        }
        /// <summary>
        /// Reads the number of separator blocks in the group through slot 32.
        /// </summary>
        public override int GetCount()
        {
            int __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[32];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native call writes the count straight into the local __ret through this pointer.
            // That local is returned after the HRESULT check, so no separate out variable is
            // needed.
            int* __arg0 = &__ret;
            int* __ptrArg0 = __arg0;
            var __ret0 = __delegate((__Instance + __PointerAdjustment), __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        /// <summary>
        /// Works like GetElement but through slot 33. Both pass Index unchanged with no check of
        /// their own, so any range rule belongs to the native object.
        /// </summary>
        public override ISeparatorBlock Item(int Index)
        {
            ISeparatorBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[33];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate((__Instance + __PointerAdjustment), Index, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ISeparatorBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// Removes the block at Index through slot 34. Nothing is checked here: a rejected Index
        /// surfaces only if the native call returns a failure HRESULT, which then becomes an
        /// exception.
        /// </summary>
        public override void DeleteAt(int Index)
        {
            var __slot = ((void**) __OriginalVTables[0])[34];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_int));
            var __ret = __delegate((__Instance + __PointerAdjustment), Index);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Removes every block in one native call through slot 35, passing only the instance
        /// address.
        /// </summary>
        public override void DeleteAll()
        {
            var __slot = ((void**) __OriginalVTables[0])[35];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr));
            var __ret = __delegate((__Instance + __PointerAdjustment));
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Creates a block at Position through slot 36 and returns its wrapper. A null BlockRegion
        /// is passed as a zero pointer.
        /// </summary>
        public override ISeparatorBlock AddNew(int Position, IRegion BlockRegion = default)
        {
            ISeparatorBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[36];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_int_IntPtr_IntPtr));
            var __arg1 = BlockRegion is null ? IntPtr.Zero : BlockRegion.__Instance;
            // The new block's pointer comes back through __arg2, the third native argument after
            // the instance and the region.
            var __arg2 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg2 = new IntPtr(&__arg2);
            var __ret = __delegate((__Instance + __PointerAdjustment), Position, __arg1, __ptrArg2);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg2 != IntPtr.Zero)
                ret = ISeparatorBlock.__CreateInstance(__arg2);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// The block members from here on pass __Instance without the adjustment. Slot 7 returns
        /// the engine object, which is wrapped through IEngine.__CreateInstance.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine ret = default;
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = IEngine.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// Reads the block kind as an enum through slot 8. The native call writes into the local
        /// ret through __ret, which holds ret's address.
        /// </summary>
        public override BlockTypeEnum getType()
        {
            BlockTypeEnum ret;
            var __ret = &ret;
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr));
            var __ret0 = __delegate(__Instance, __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return ret;
        }
        /// <summary>
        /// GetRegion (slot 9) and PutRegion (slot 10) form a pair over the group's region.
        /// </summary>
        public override IRegion GetRegion()
        {
            IRegion ret = default;
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = IRegion.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override void PutRegion(IRegion Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The region's native address is passed directly, or zero for a null Value.
            var __arg0 = Value is null ? IntPtr.Zero : Value.__Instance;
            var __ret = __delegate(__Instance, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Slot 13 writes the colour as an int into __ret. Slots 11 and 12 are not called from this
        /// class.
        /// </summary>
        public override int GetBackgroundColor()
        {
            int __ret = default;
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __arg0 = &__ret;
            int* __ptrArg0 = __arg0;
            var __ret0 = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        public override string GetName()
        {
            string __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[14];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // __ret is passed by reference, so the string produced by the native call replaces the
            // initial value and is returned.
            var __ret0 = __delegate(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        /// <summary>
        /// PutName (slot 15) and PutDescription (slot 17) hand Value to the delegate as is. Any
        /// conversion to a native string happens in the delegate's marshalling.
        /// </summary>
        public override void PutName(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[15];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __delegate(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Reads the description through slot 16, using the same by-reference string pattern as
        /// GetName.
        /// </summary>
        public override string GetDescription()
        {
            string __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[16];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret0 = __delegate(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        public override void PutDescription(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[17];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __delegate(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Reads the layer kind through slot 18, writing through the address of the local ret like
        /// getType.
        /// </summary>
        public override BlockLayerTypeEnum GetBlockLayerType()
        {
            BlockLayerTypeEnum ret;
            var __ret = &ret;
            var __slot = ((void**) __OriginalVTables[0])[18];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr));
            var __ret0 = __delegate(__Instance, __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return ret;
        }
        /// <summary>
        /// Shifts the block by DeltaX and DeltaY through slot 19, which sits 152 bytes into the
        /// table in a 64-bit process (19 times 8).
        /// </summary>
        public override void Move(int DeltaX, int DeltaY)
        {
            var __slot = ((void**) __OriginalVTables[0])[19];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_int_int));
            var __ret = __delegate(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// The GetAs methods, slots 20 to 29, each ask the native object for a view of this block
        /// as one kind and wrap the pointer it writes back. A successful call that leaves the
        /// pointer zero returns null.
        /// </summary>
        public override ITextBlock GetAsTextBlock()
        {
            ITextBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[20];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ITextBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override IBarcodeBlock GetAsBarcodeBlock()
        {
            IBarcodeBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[21];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = IBarcodeBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override IRasterPictureBlock GetAsRasterPictureBlock()
        {
            IRasterPictureBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[22];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = IRasterPictureBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override ITableBlock GetAsTableBlock()
        {
            ITableBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[23];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ITableBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override ICheckmarkBlock GetAsCheckmarkBlock()
        {
            ICheckmarkBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[24];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ICheckmarkBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override ICheckmarkGroup GetAsCheckmarkGroup()
        {
            ICheckmarkGroup ret = default;
            var __slot = ((void**) __OriginalVTables[0])[25];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ICheckmarkGroup.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// Slot 26 asks for a separator-block view and wraps it with
        /// ISeparatorBlock.__CreateInstance, the same factory used for collection elements.
        /// </summary>
        public override ISeparatorBlock GetAsSeparatorBlock()
        {
            ISeparatorBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[26];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ISeparatorBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// Slot 27 asks for a separator-group view and wraps the returned pointer through
        /// ISeparatorGroup.__CreateInstance.
        /// </summary>
        public override ISeparatorGroup GetAsSeparatorGroup()
        {
            ISeparatorGroup ret = default;
            var __slot = ((void**) __OriginalVTables[0])[27];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = ISeparatorGroup.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        public override IVectorPictureBlock GetAsVectorPictureBlock()
        {
            IVectorPictureBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[28];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = IVectorPictureBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        /// <summary>
        /// Slot 29 is the last block member; the collection members begin at slot 30.
        /// </summary>
        public override IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            IAutoAnalysisBlock ret = default;
            var __slot = ((void**) __OriginalVTables[0])[29];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ret is null ? IntPtr.Zero : ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret = __delegate(__Instance, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret);
            if (__arg0 != IntPtr.Zero)
                ret = IAutoAnalysisBlock.__CreateInstance(__arg0);
            else
                ret = null;
            return ret;
        }
        
        /// <summary>
        /// AddRef and Release use slots 1 and 2, the IUnknown layout. They return the new reference
        /// count directly instead of an HRESULT, so no exception check follows.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Drops one reference held by this wrapper; the Dispose overload below calls it the first
        /// time it runs.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __ptr = new IntPtr(__slot);
            var __delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(__ptr, typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Suppressing finalization after disposing stops the finalizer from calling Release again
        /// for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        private bool __released;

        /// <summary>
        /// Release runs before base.Dispose, while __Instance still holds the native address it
        /// needs. It runs on both the explicit path and the finalizer path because disposing is not
        /// checked.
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
        /// Runs only if Dispose was never called, and still releases the native reference through
        /// Dispose(false).
        /// </summary>
        ~ISeparatorGroupInternal()
        {
            Dispose(false);
        }
    }
}

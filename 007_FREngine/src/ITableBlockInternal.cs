/*
 * Wraps a native table block object so managed code can call its methods through the object's own
 * function table. A wrapper is built either around an existing native pointer or around a struct
 * copied into unmanaged memory, which it then owns. Both paths cache the native vtable pointer
 * once. Each call reads a function pointer at a fixed byte offset in that cached table, turns it
 * into a delegate, passes the native object pointer first, and converts a failing HRESULT into an
 * exception. Returned interface pointers are wrapped through __CreateInstance, and a zero pointer
 * becomes null. Disposal and finalization both end in a native Release.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Internal instantiation of [<see cref="ITableBlock"/>].<para>Used behind the scenes.</para></summary>
    internal unsafe class ITableBlockInternal : global::FREngine.ITableBlock
    {
        /// <summary>
        /// Copies a by-value native struct into a new unmanaged block sized for that struct, which
        /// gives the wrapper a fixed native address to use as its instance. The raw pointer goes to
        /// the caller, and the struct-taking constructor then marks the block as owned.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.ITableBlock.__Internal native)
        {
            // AllocHGlobal throws OutOfMemoryException rather than returning zero, so the struct
            // copy below never writes through a null pointer.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ITableBlock.__Internal));
            *((global::FREngine.ITableBlock.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used when only a struct value is at hand. The value is copied to unmanaged memory first,
        /// and the pointer constructor then sets the instance and vtable. Only after that is
        /// ownership marked and the wrapper registered.
        /// </summary>
        internal ITableBlockInternal(global::FREngine.ITableBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registering under __Instance lets later lookups by the same native pointer find this
            // wrapper. The key is the address of the unmanaged copy, not of the struct the caller
            // passed.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it. The base constructor receives a null
        /// pointer, so all instance state is set here instead.
        /// </summary>
        internal ITableBlockInternal(void* native, bool skipVTables = false)
            : base((global::FREngine.ITableBlock.__Internal*) null)
        {
            // With a zero adjustment, __Instance + __PointerAdjustment equals __Instance. Methods
            // that add the adjustment and methods that pass __Instance alone therefore hand native
            // code the same pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized value of the native object is its vtable pointer. It is read
            // once here, and every call in this class indexes into this cached table rather than
            // rereading the object.
            __OriginalVTables = new void*[] { (void*) Marshal.ReadIntPtr(__Instance + 0) };
        }
        /// <summary>
        /// Passes two integer collections to the native grid setup. A null collection is sent as a
        /// zero pointer, and native code decides what zero means. Offsets in this class grow in
        /// steps of 8, one pointer-sized slot each in a 64-bit process.
        /// </summary>
        public override void InitializeGrid(global::FREngine.IIntsCollection HorzSeparators, global::FREngine.IIntsCollection VertSeparators)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 240);
            // A new delegate is created from the function pointer on every call; nothing is cached
            // beyond the vtable pointer itself.
            var ___del = (Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            var __HorzSeparators_arg0 = ReferenceEquals(HorzSeparators, null) ? global::System.IntPtr.Zero : HorzSeparators.__Instance;
            var __VertSeparators_arg1 = ReferenceEquals(VertSeparators, null) ? global::System.IntPtr.Zero : VertSeparators.__Instance;
            var __ret = ___del((__Instance + __PointerAdjustment), __HorzSeparators_arg0, __VertSeparators_arg1);
            // ThrowExceptionForHR throws only for failure codes, which are negative values. Any
            // success code returns normally, and then the method simply returns.
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Fetches the cells through an out-pointer: native code writes an interface pointer into a
        /// local, and that pointer is then wrapped.
        /// </summary>
        public override global::FREngine.ITableCells GetCells()
        {
            global::FREngine.ITableCells __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 248);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret was set to null just above, so this always starts the out slot at zero. If the
            // native call succeeds without writing, the zero stays and the method returns null.
            var ____Cells = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            // The slot is a stack local, which the garbage collector never moves, so its address
            // can be passed without pinning.
            var ___ptrCells = new global::System.IntPtr(&____Cells);
            var __ret1 = ___del((__Instance + __PointerAdjustment), ___ptrCells);
            Marshal.ThrowExceptionForHR(__ret1);
            // Every interface result in this class is wrapped by calling __CreateInstance with
            // false as the second argument.
            __ret = ____Cells == global::System.IntPtr.Zero ? null : global::FREngine.ITableCells.__CreateInstance(____Cells, false);
            return __ret;
        }

        /// <summary>
        /// Uses the same out-pointer pattern as GetCells, read from the next slot. A zero result is
        /// returned as null, so callers must check for null before using the separators.
        /// </summary>
        public override global::FREngine.ITableSeparators GetVSeparators()
        {
            global::FREngine.ITableSeparators __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 256);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Separators = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrSeparators = new global::System.IntPtr(&____Separators);
            var __ret1 = ___del((__Instance + __PointerAdjustment), ___ptrSeparators);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Separators == global::System.IntPtr.Zero ? null : global::FREngine.ITableSeparators.__CreateInstance(____Separators, false);
            return __ret;
        }

        /// <summary>
        /// Reads from the slot after GetVSeparators. The two getters differ only in that offset, so
        /// swapping the offsets would silently swap the vertical and horizontal results.
        /// </summary>
        public override global::FREngine.ITableSeparators GetHSeparators()
        {
            global::FREngine.ITableSeparators __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 264);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Separators = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrSeparators = new global::System.IntPtr(&____Separators);
            var __ret1 = ___del((__Instance + __PointerAdjustment), ___ptrSeparators);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Separators == global::System.IntPtr.Zero ? null : global::FREngine.ITableSeparators.__CreateInstance(____Separators, false);
            return __ret;
        }

        /// <summary>
        /// Passes the point by value and lets native code write the base cell coordinates straight
        /// into the caller's BaseX and BaseY. For example, a call with X = 120 and Y = 40 returns
        /// the engine's answer in both variables. On a failure code the exception is thrown only
        /// after the call, so anything native code wrote before failing stays in them.
        /// </summary>
        public override void FindBaseCellFromPoint(global::System.Int32 X, global::System.Int32 Y, ref global::System.Int32 BaseX, ref global::System.Int32 BaseY)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 272);
            var ___del = (Delegates.Func_int_IntPtr_int_int_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_int_int_intPtr_intPtr));
            // ref arguments can point into heap objects such as array elements or fields, so each
            // one is pinned with fixed for the whole native call. The nested blocks keep both
            // pinned at the same time.
            fixed (global::System.Int32* __ptrBaseX = &BaseX)
            {
                var ___ptrBaseX = (int*) __ptrBaseX;
                fixed (global::System.Int32* __ptrBaseY = &BaseY)
                {
                    var ___ptrBaseY = (int*) __ptrBaseY;
                    var __ret = ___del((__Instance + __PointerAdjustment), X, Y, ___ptrBaseX, ___ptrBaseY);
                    Marshal.ThrowExceptionForHR(__ret);
                }
            }
        }
        /// <summary>
        /// Passes __Instance without adding __PointerAdjustment. Because the adjustment is fixed at
        /// zero, this is the same pointer the other calls use.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 56);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____Value, false);
            return __ret;
        }

        /// <summary>
        /// Native code writes the enum value through a pointer to the local, and that value is
        /// returned after a success code.
        /// </summary>
        public override global::FREngine.BlockTypeEnum getType()
        {

            global::FREngine.BlockTypeEnum __ret;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 64);
            var ___del = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr));
            var _____ret_val_marshalTo = &__ret;
            var ____ret = ___del(__Instance, _____ret_val_marshalTo);
            Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        /// <summary>
        /// Getter paired with PutRegion in the next slot. A zero pointer from native code comes
        /// back as null.
        /// </summary>
        public override global::FREngine.IRegion GetRegion()
        {
            global::FREngine.IRegion __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 72);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(____Value, false);
            return __ret;
        }

        /// <summary>
        /// A null region is not rejected here; it is passed as a zero pointer. Any refusal arrives
        /// as a failure code and becomes an exception.
        /// </summary>
        public override void PutRegion(global::FREngine.IRegion Value)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 80);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __Value_arg0 = ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : Value.__Instance;
            var __ret = ___del(__Instance, __Value_arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Native code writes the colour over the default of 0, and it is returned as a raw Int32
        /// with no unpacking into components.
        /// </summary>
        public override global::System.Int32 GetBackgroundColor()
        {
            int __ret = default(int);
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 104);
            var ___del = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ___ptrValue = &__ret;
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }
        /// <summary>
        /// __ret starts as an empty string and is handed to the delegate by reference. After a
        /// success code, the method returns whatever the delegate's marshalling leaves in it.
        /// </summary>
        public override global::System.String GetName()
        {
            global::System.String __ret = "";
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 112);
            var ___del = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret1 = ___del(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }
        /// <summary>
        /// The managed string goes straight to the delegate. How it is converted for native code is
        /// set by that delegate type, not here.
        /// </summary>
        public override void PutName(global::System.String Value)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 120);
            var ___del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = ___del(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Uses the same by-reference string pattern as GetName, one slot pair later;
        /// PutDescription mirrors PutName.
        /// </summary>
        public override global::System.String GetDescription()
        {
            global::System.String __ret = "";
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 128);
            var ___del = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret1 = ___del(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }
        public override void PutDescription(global::System.String Value)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 136);
            var ___del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = ___del(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Uses the same pointer-to-local pattern as getType, here for the layer enum.
        /// </summary>
        public override global::FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {

            global::FREngine.BlockLayerTypeEnum __ret;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 144);
            var ___del = (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr));
            var _____ret_val_marshalTo = &__ret;
            var ____ret = ___del(__Instance, _____ret_val_marshalTo);
            Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        /// <summary>
        /// Both deltas are passed by value, and the shift is applied on the native side only; no
        /// managed state is updated.
        /// </summary>
        public override void Move(global::System.Int32 DeltaX, global::System.Int32 DeltaY)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 152);
            var ___del = (Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_int_int));
            var __ret = ___del(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Each GetAs method from here on asks native code for another block view of the same
        /// object, with slots one apart from 160 to 232. A zero pointer after a success code
        /// becomes null, so callers must handle null.
        /// </summary>
        public override global::FREngine.ITextBlock GetAsTextBlock()
        {
            global::FREngine.ITextBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 160);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.ITextBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            global::FREngine.IBarcodeBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 168);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IBarcodeBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            global::FREngine.IRasterPictureBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 176);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IRasterPictureBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        /// <summary>
        /// Builds its result through __CreateInstance from the pointer native code returns, rather
        /// than returning this instance.
        /// </summary>
        public override global::FREngine.ITableBlock GetAsTableBlock()
        {
            global::FREngine.ITableBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 184);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.ITableBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            global::FREngine.ICheckmarkBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 192);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.ICheckmarkBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            global::FREngine.ICheckmarkGroup __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 200);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.ICheckmarkGroup.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            global::FREngine.ISeparatorBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 208);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.ISeparatorBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            global::FREngine.ISeparatorGroup __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 216);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.ISeparatorGroup.__CreateInstance(____Value, false);
            return __ret;
        }

        public override global::FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            global::FREngine.IVectorPictureBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 224);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IVectorPictureBlock.__CreateInstance(____Value, false);
            return __ret;
        }

        /// <summary>
        /// Last of the GetAs run. The next slot after it, 240, is the one InitializeGrid uses.
        /// </summary>
        public override global::FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            global::FREngine.IAutoAnalysisBlock __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 232);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del(__Instance, ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IAutoAnalysisBlock.__CreateInstance(____Value, false);
            return __ret;
        }
        /// <summary>
        /// Offsets 8 and 16 hold AddRef and Release in the standard COM IUnknown layout. These
        /// return the new reference count rather than an HRESULT, so nothing is checked and the
        /// count is returned as is.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 8);
            var ___del = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <summary>
        /// Called from Dispose(bool). Each call drops one native reference, so AddRef and Release
        /// calls must be matched to keep the native count balanced.
        /// </summary>
        public virtual uint Release()
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 16);
            var ___del = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <summary>
        /// SuppressFinalize after disposal stops the finalizer from running Dispose(false) and
        /// issuing a second Release for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release is issued first, through the cached vtable and __Instance, and then disposal
        /// continues in the base type with the same flag. Both the explicit path and the finalizer
        /// path come through here.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing: disposing);
        }

        /// <summary>
        /// Runs only if Dispose() was never called, and then releases the native reference from the
        /// finalizer thread.
        /// </summary>
        ~ITableBlockInternal() {
            Dispose(disposing: false);
        }
    }
}

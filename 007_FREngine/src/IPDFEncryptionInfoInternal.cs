#pragma warning disable CS0108

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Concrete wrapper over one native encryption settings object. __Instance holds the native
    /// object's address and __OriginalVTables[0] holds its method table, so every call goes to the
    /// native implementation. Getter and setter pairs sit at neighbouring slots, the getter on the
    /// even index and the setter on the next odd one, from 8 to 33.
    /// </summary>
    internal unsafe class IPDFEncryptionInfoInternal : global::FREngine.PDFEncryptionInfo, IDisposable
    {
        /// <summary>
        /// Copies a native struct passed by value into newly allocated unmanaged memory, so the
        /// wrapper has a stable address to point at. The value-taking constructor uses it.
        /// </summary>
        private static unsafe void* __CopyValue(IPDFEncryptionInfo.__Internal native)
        {
            // The block is exactly sizeof(IPDFEncryptionInfo.__Internal) bytes, and the struct is
            // copied into it bit for bit on the next line.
            var ret = Marshal.AllocHGlobal(sizeof(IPDFEncryptionInfo.__Internal));
            *(IPDFEncryptionInfo.__Internal*) ret = native;
            // The raw pointer goes to the pointer-taking constructor, which stores it as
            // __Instance.
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Builds a wrapper from a struct value: the struct is first copied to unmanaged memory,
        /// then the pointer constructor reads the vtable, and only then does this body run.
        /// </summary>
        internal IPDFEncryptionInfoInternal(IPDFEncryptionInfo.__Internal native, bool skipVTables = false) : this(__CopyValue(native), skipVTables)
        {
            // Sets __ownsNativeInstance because the memory behind __Instance was allocated by this
            // wrapper's own __CopyValue call and not handed in by the caller.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address, so a later lookup of the same
            // pointer in NativeToManagedMap finds this object. An entry already stored for that
            // address is overwritten.
            IPDFEncryptionInfo.NativeToManagedMap[__Instance] = (IPDFEncryptionInfo) this;
        }
        
        /// <summary>
        /// Wraps an existing native object without copying it, so the pointer must point at a live
        /// object whose first field is its vtable pointer. The base constructor gets null, and the
        /// wrapper's own fields are filled in here.
        /// </summary>
        internal IPDFEncryptionInfoInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // With an adjustment of zero, every call passes __Instance itself as the native this
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the object address, which is its vtable
            // pointer, and keeps it as the only table. All later slot lookups index into this
            // saved table and not into the object again.
            __OriginalVTables = new void*[]{ *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Fetches the engine object that owns these settings through slot 7. The native side
        /// writes an interface pointer into a local variable, which is then wrapped. Returns null
        /// when the native side leaves that pointer zero.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // __OriginalVTables[0] is cast to void** and advanced by 7 entries. On a 64-bit
            // process that is 7 × 8 = 56 bytes past the start of the table, and that entry is
            // dereferenced to get the function address.
            var __slot = *((void**) __OriginalVTables[0] + 7);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null at this point, so ___arg0 always starts as IntPtr.Zero. A call
            // that succeeds without writing leaves it zero, and the method returns null.
            var ___arg0 = __ret is null ? new global::System.IntPtr(null) : __ret.__Instance;
            // The native function receives the address of ___arg0 so it can store the engine
            // pointer there.
            var __arg0 = new IntPtr(&___arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0);
            // Negative HRESULT values signal failure and become a managed exception. Zero and
            // positive values, including success codes other than zero, fall through.
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            // A non-zero pointer is wrapped through IEngine.__CreateInstance with false as the
            // second argument, and the result is cast to the IEngine type.
            __ret = ___arg0 == IntPtr.Zero ? null : (global::FREngine.IEngine) IEngine.__CreateInstance(___arg0, false);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>True(非0) - 需要加密；False(0) - 不需要加密</para>
        /// </summary>
        public override unsafe bool GetIsEncryptionRequested()
        {
            // Starts as false, and the native getter at slot 8 overwrites it through the ref
            // argument. If the call fails, the exception is thrown before the value is returned.
            bool __ret = default;
            // Slot 8 is the getter of the first property pair. Its setter,
            // PutIsEncryptionRequested, is slot 9.
            var __slot = *((void**) __OriginalVTables[0] + 8);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>True(非0) - 需要加密；False(0) - 不需要加密</para>
        /// </summary>
        public override unsafe void PutIsEncryptionRequested(bool Value)
        {
            // Setter slot 9 takes the flag by value. A value the native side rejects comes back as
            // a negative HRESULT and is raised as an exception on the following line.
            var __slot = *((void**) __OriginalVTables[0] + 9);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>加密密钥的长度</para>
        /// </summary>
        public override unsafe global::FREngine.PDFKeyLengthEnum GetKeyLength()
        {
            // Starts as the enum's default value. The native getter at slot 10 writes the actual
            // key length through the pointer passed as &__ret.
            global::FREngine.PDFKeyLengthEnum __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 10);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PDFKeyLengthEnumPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_FREngine_PDFKeyLengthEnumPtr));
            // __ret is a local in an unsafe method, so taking its address needs no pinning. The
            // native side writes an enum-sized value there.
            var __result0 = __call(__Instance + __PointerAdjustment, &__ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>加密密钥的长度</para>
        /// </summary>
        public override unsafe void PutKeyLength(global::FREngine.PDFKeyLengthEnum Value)
        {
            // Slot 11 takes the key length enum by value. Whether a given member is accepted is
            // decided on the native side, and rejection surfaces as an HRESULT exception.
            var __slot = *((void**) __OriginalVTables[0] + 11);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PDFKeyLengthEnum) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_FREngine_PDFKeyLengthEnum));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>用户密码</para>
        /// </summary>
        public override unsafe global::System.String GetUserPassword()
        {
            // Starts as an empty string, and the native getter at slot 12 replaces it through the
            // ref argument. The owner password getter at slot 14 uses the same pattern.
            global::System.String __ret = "";
            var __slot = *((void**) __OriginalVTables[0] + 12);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>用户密码</para>
        /// </summary>
        public override unsafe void PutUserPassword(global::System.String Value)
        {
            // Slot 13 stores the user password, and the owner password setter at slot 15 has the
            // same shape. The string goes to the delegate unchanged, and this method does no
            // length or content check of its own.
            var __slot = *((void**) __OriginalVTables[0] + 13);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_charPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>管理员密码</para>
        /// </summary>
        public override unsafe global::System.String GetOwnerPassword()
        {
            global::System.String __ret = "";
            var __slot = *((void**) __OriginalVTables[0] + 14);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>管理员密码</para>
        /// </summary>
        public override unsafe void PutOwnerPassword(global::System.String Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 15);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_charPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>打印权限</para>
        /// </summary>
        public override unsafe bool GetPermissionPrint()
        {
            bool __ret = default;
            // Permission flags run from slot 16 to slot 31 in getter and setter pairs: print
            // (16/17), modify content, extract text and graphics, add annotations, fill form
            // fields, the extended extract flag, assemble document, and extended print (30/31).
            // Every pair follows the bool pattern used here.
            var __slot = *((void**) __OriginalVTables[0] + 16);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>打印权限</para>
        /// </summary>
        public override unsafe void PutPermissionPrint(bool Value)
        {
            // Each permission setter is independent and changes only its own flag. Setting print
            // here leaves the extended print flag at slots 30/31 unchanged.
            var __slot = *((void**) __OriginalVTables[0] + 17);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>修改文件内容权限</para>
        /// </summary>
        public override unsafe bool GetPermissionModifyContent()
        {
            bool __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 18);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>修改文件内容权限</para>
        /// </summary>
        public override unsafe void PutPermissionModifyContent(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 19);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>提取文本和图形权限</para>
        /// </summary>
        public override unsafe bool GetPermissionExtractTextAndGraphics()
        {
            bool __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 20);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>提取文本和图形权限</para>
        /// </summary>
        public override unsafe void PutPermissionExtractTextAndGraphics(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 21);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>添加/修改/查看批语和表单权限</para>
        /// </summary>
        public override unsafe bool GetPermissionAddAnnotations()
        {
            bool __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 22);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>添加/修改/查看批语和表单权限</para>
        /// </summary>
        public override unsafe void PutPermissionAddAnnotations(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 23);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>填写表格域权限</para>
        /// </summary>
        public override unsafe bool GetPermissionFillFormFields()
        {
            bool __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 24);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>填写表格域权限</para>
        /// </summary>
        public override unsafe void PutPermissionFillFormFields(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 25);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>提取文本和图形等权限</para>
        /// </summary>
        public override unsafe bool GetPermissionExtractTextAndGraphicsExt()
        {
            bool __ret = default;
            // The extended extract flag at slots 26/27 is a separate native property from the
            // plain extract flag at slots 20/21, and each is read and written on its own.
            var __slot = *((void**) __OriginalVTables[0] + 26);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>提取文本和图形等权限</para>
        /// </summary>
        public override unsafe void PutPermissionExtractTextAndGraphicsExt(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 27);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>装配权限</para>
        /// </summary>
        public override unsafe bool GetPermissionAssembleDoc()
        {
            bool __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 28);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>装配权限</para>
        /// </summary>
        public override unsafe void PutPermissionAssembleDoc(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 29);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>扩展打印权限</para>
        /// </summary>
        public override unsafe bool GetPermissionPrintExt()
        {
            bool __ret = default;
            // Extended print at slot 30 is the last permission getter, and its setter at slot 31
            // closes the permission block before the algorithm pair.
            var __slot = *((void**) __OriginalVTables[0] + 30);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>扩展打印权限</para>
        /// </summary>
        public override unsafe void PutPermissionPrintExt(bool Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 31);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>加密算法</para>
        /// </summary>
        public override unsafe global::FREngine.PDFEncryptionAlgorithmEnum GetEncryptionAlgorithm()
        {
            global::FREngine.PDFEncryptionAlgorithmEnum __ret = default;
            // Slot 32 is the last getter in the table used here. It reads the algorithm enum
            // through a pointer, in the same way as GetKeyLength.
            var __slot = *((void**) __OriginalVTables[0] + 32);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PDFEncryptionAlgorithmEnumPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_FREngine_PDFEncryptionAlgorithmEnumPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, &__ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>加密算法</para>
        /// </summary>
        public override unsafe void PutEncryptionAlgorithm(global::FREngine.PDFEncryptionAlgorithmEnum Value)
        {
            // Slot 33 sets the algorithm. Which algorithm and key length combinations are allowed
            // is enforced only by the native object, which reports rejection as a negative
            // HRESULT.
            var __slot = *((void**) __OriginalVTables[0] + 33);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PDFEncryptionAlgorithmEnum) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_FREngine_PDFEncryptionAlgorithmEnum));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

    /// <summary>
    /// Calls slot 1 to add a native reference and returns the new count as the native side reports
    /// it. The call returns a count and not an HRESULT, so nothing is checked or thrown, and the
    /// pointer adjustment is not added.
    /// </summary>
    public virtual unsafe uint AddRef()
        {
            var __slot = *((void**) __OriginalVTables[0] + 1);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Calls slot 2 to drop one native reference and returns the remaining count. When it
        /// reaches zero, the native object may free itself, after which __Instance must not be
        /// used.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = *((void**) __OriginalVTables[0] + 2);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Explicit disposal runs the shared cleanup and then suppresses the finalizer, so the
        /// finalizer cannot call Release a second time for this wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first, while __Instance and the saved vtable are still intact, and the
            // base cleanup runs after it.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose was never called. It takes the same path, so Release is called
        /// from the finalizer thread as well.
        /// </summary>
        ~IPDFEncryptionInfoInternal()
        {
            Dispose(disposing: false);
        }
    }
}

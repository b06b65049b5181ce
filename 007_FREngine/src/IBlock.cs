/*
 * Wraps a native block object so .NET code can read and change its properties and request its
 * specialised views through abstract accessors, each of which is exposed again as a property. A
 * wrapper either adopts an existing native pointer and leaves its vtable as it is, or allocates
 * its own 8-byte native instance, registers it in NativeToManagedMap and calls SetupVTables.
 * SetupVTables builds a shared table of function pointers from static delegates, and a 30-slot
 * managed vtable that mixes those pointers with slots copied from the native table. Each of these
 * is built once per process. It then points the instance's vtable pointer at that managed table.
 * Equality and hashing compare native addresses, not managed object identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IBlock : IDisposable
    {
        /// <summary>
        /// Native layout of the object: a single 8-byte vtable pointer, so sizeof(__Internal) is
        /// the 8 bytes the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The first word of the native object holds the address of its vtable, which
            /// SetupVTables reads and then replaces.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the engine's exported default constructor by its exact entry-point name, so
            /// the EntryPoint string must match the library's export.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            /// <summary>
            /// Binds the exported copy constructor, which takes the target instance and the source
            /// instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; it stays IntPtr.Zero when the pointer constructor is given
        /// a null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to its managed wrapper across all threads; the allocating
        /// constructors add themselves under their new address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBlock> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBlock>();
        /// <summary>
        /// Holds the vtable pointer found in the instance before any patching; SetupVTables treats
        /// a non-null value as "already set up" and returns.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that allocated their native memory themselves; adopted pointers
        /// leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in the IBlockInternal subclass without registering it
        /// in NativeToManagedMap.
        /// </summary>
        internal static IBlock __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IBlockInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload for a by-value __Internal struct, also wrapped through IBlockInternal.
        /// </summary>
        internal static IBlock __CreateInstance(IBlock.__Internal native, bool skipVTables = false)
        {
            return new IBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts native memory that this wrapper does not own: no allocation, no map entry, no
        /// vtable patching.
        /// </summary>
        private protected IBlock(void* native, bool skipVTables = false)
        {
            // A null pointer yields a wrapper with a zero __Instance and no recorded vtable.
            if ((nuint) native == 0)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the current vtable here makes any later SetupVTables call return at once,
            // so the native method slots are never redirected for adopted objects.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        /// <summary>
        /// Allocates an 8-byte native instance owned by this wrapper and registers it before
        /// patching its vtable.
        /// </summary>
        private protected IBlock()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly "FREngine.IBlock"; in
            // that case only the original vtable is recorded.
            SetupVTables(GetType().FullName == "FREngine.IBlock");
        }

        /// <summary>
        /// Copy constructor; allocates and registers a fresh native instance in the same way as the
        /// default constructor.
        /// </summary>
        private protected IBlock(IBlock _0)
        {
            // The argument mirrors a C++ reference parameter, so null is rejected with
            // ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IBlock.__Internal*) __Instance) = *((IBlock.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IBlock");
        }

        /// <summary>
        /// Subclasses supply the accessors below; the public properties further down only forward
        /// to them.
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// Lower-case name; the Type property reads through this method.
        /// </summary>
        public abstract BlockTypeEnum getType();

        public abstract IRegion GetRegion();

        public abstract void PutRegion(IRegion Value);

        public abstract int GetBackgroundColor();

        public abstract string GetName();

        public abstract void PutName(string Value);

        public abstract string GetDescription();

        public abstract void PutDescription(string Value);

        public abstract BlockLayerTypeEnum GetBlockLayerType();

        /// <summary>
        /// Shifts the block by the given horizontal and vertical deltas.
        /// </summary>
        public abstract void Move(int DeltaX, int DeltaY);

        /// <summary>
        /// The GetAs methods return the same block viewed as one specific kind, one method per
        /// kind.
        /// </summary>
        public abstract ITextBlock GetAsTextBlock();

        public abstract IBarcodeBlock GetAsBarcodeBlock();

        public abstract IRasterPictureBlock GetAsRasterPictureBlock();

        public abstract ITableBlock GetAsTableBlock();

        public abstract ICheckmarkBlock GetAsCheckmarkBlock();

        public abstract ICheckmarkGroup GetAsCheckmarkGroup();

        public abstract ISeparatorBlock GetAsSeparatorBlock();

        public abstract ISeparatorGroup GetAsSeparatorGroup();

        public abstract IVectorPictureBlock GetAsVectorPictureBlock();

        public abstract IAutoAnalysisBlock GetAsAutoAnalysisBlock();

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; each read calls GetApplication again, so nothing is cached.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public BlockTypeEnum Type
        {
            get
            {
                return getType();
            }
        }

        public IRegion Region
        {
            get
            {
                return GetRegion();
            }

            set
            {
                PutRegion(value);
            }
        }

        /// <summary>
        /// Read-only integer colour value from GetBackgroundColor; there is no setter.
        /// </summary>
        public int BackgroundColor
        {
            get
            {
                return GetBackgroundColor();
            }
        }

        /// <summary>
        /// Both accessors delegate directly, so assigning Name goes through PutName on every write.
        /// </summary>
        public string Name
        {
            get
            {
                return GetName();
            }

            set
            {
                PutName(value);
            }
        }

        public string Description
        {
            get
            {
                return GetDescription();
            }

            set
            {
                PutDescription(value);
            }
        }

        /// <summary>
        /// Read-only view of GetBlockLayerType.
        /// </summary>
        public BlockLayerTypeEnum BlockLayerType
        {
            get
            {
                return GetBlockLayerType();
            }
        }
    }

    public unsafe partial class IBlock
    {
        /// <summary>
        /// Each static delegate field below pairs with a hook of the same signature; keeping the
        /// delegate in a static field keeps it reachable, so the native function pointer made from
        /// it stays valid for the life of the process.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;

        private static int _GetTypeDelegateHook(IntPtr __instance, FREngine.BlockTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        private static int _GetRegionDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;

        private static int _PutRegionDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        private static int _GetBackgroundColorDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;

        private static int _GetNameDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;

        private static int _PutNameDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

        private static int _GetDescriptionDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

        private static int _PutDescriptionDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;

        private static int _GetBlockLayerTypeDelegateHook(IntPtr __instance, FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;

        private static int _MoveDelegateHook(IntPtr __instance, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;

        private static int _GetAsTextBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;

        private static int _GetAsBarcodeBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;

        private static int _GetAsRasterPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;

        private static int _GetAsTableBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;

        private static int _GetAsCheckmarkBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;

        private static int _GetAsCheckmarkGroupDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;

        private static int _GetAsSeparatorBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;

        private static int _GetAsSeparatorGroupDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;

        private static int _GetAsVectorPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

        private static int _GetAsAutoAnalysisBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// One managed vtable shared by every instance that gets patched, built from the first such
        /// instance's native table.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable pointers for the 21 hooks, in the order used to fill the managed vtable.
        /// </summary>
        private static void*[] _Thunks;

        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the instance's original vtable, builds the shared thunks and managed vtable on
        /// first use, and then makes the instance use the managed table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Prevents a second run from recording the already patched table as the original.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };

            // With destructorOnly the instance keeps its native vtable; only __OriginalVTables is
            // set.
            if (destructorOnly)
                return;

            // The thunk array is static, so this branch runs once per process, not once per
            // instance.
            lock (__VTablesLock)
            if (_Thunks == null)
            {
                _Thunks = new void*[21];

                // Adding to a null delegate field leaves it holding just the hook, and the
                // function pointer is then taken from that stored delegate.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();

                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetRegionDelegateInstance).ToPointer();

                _PutRegionDelegateInstance += _PutRegionDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutRegionDelegateInstance).ToPointer();

                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorDelegateInstance).ToPointer();

                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();

                _PutNameDelegateInstance += _PutNameDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutNameDelegateInstance).ToPointer();

                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetDescriptionDelegateInstance).ToPointer();

                _PutDescriptionDelegateInstance += _PutDescriptionDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutDescriptionDelegateInstance).ToPointer();

                _GetBlockLayerTypeDelegateInstance += _GetBlockLayerTypeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetBlockLayerTypeDelegateInstance).ToPointer();

                _MoveDelegateInstance += _MoveDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_MoveDelegateInstance).ToPointer();

                _GetAsTextBlockDelegateInstance += _GetAsTextBlockDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetAsTextBlockDelegateInstance).ToPointer();

                _GetAsBarcodeBlockDelegateInstance += _GetAsBarcodeBlockDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetAsBarcodeBlockDelegateInstance).ToPointer();

                _GetAsRasterPictureBlockDelegateInstance += _GetAsRasterPictureBlockDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetAsRasterPictureBlockDelegateInstance).ToPointer();

                _GetAsTableBlockDelegateInstance += _GetAsTableBlockDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetAsTableBlockDelegateInstance).ToPointer();

                _GetAsCheckmarkBlockDelegateInstance += _GetAsCheckmarkBlockDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetAsCheckmarkBlockDelegateInstance).ToPointer();

                _GetAsCheckmarkGroupDelegateInstance += _GetAsCheckmarkGroupDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetAsCheckmarkGroupDelegateInstance).ToPointer();

                _GetAsSeparatorBlockDelegateInstance += _GetAsSeparatorBlockDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetAsSeparatorBlockDelegateInstance).ToPointer();

                _GetAsSeparatorGroupDelegateInstance += _GetAsSeparatorGroupDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetAsSeparatorGroupDelegateInstance).ToPointer();

                _GetAsVectorPictureBlockDelegateInstance += _GetAsVectorPictureBlockDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetAsVectorPictureBlockDelegateInstance).ToPointer();

                _GetAsAutoAnalysisBlockDelegateInstance += _GetAsAutoAnalysisBlockDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetAsAutoAnalysisBlockDelegateInstance).ToPointer();
            }

            // The managed vtable is also built only once; later instances reuse it, together with
            // the native slots copied from the first instance.
            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 30 slots of 8 bytes (240 bytes). Offsets 0–48 (slots 0–6) and 88–96 (slots
                // 11–12) are copied from the instance's current table. Slots 7–10 get thunks 0–3
                // and slots 13–29 get thunks 4–20. For example, offset 104 is slot 13 and takes
                // _Thunks[4], the background-colour delegate. After this block the instance's
                // first word is set to this table, so later calls through the vtable reach these
                // entries.
                var vfptr0 = Marshal.AllocHGlobal(30 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();

                *(void**)(vfptr0 + 0) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 88);
                *(void**)(vfptr0 + 96) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 96);
                *(void**)(vfptr0 + 104) = _Thunks[4];
                *(void**)(vfptr0 + 112) = _Thunks[5];
                *(void**)(vfptr0 + 120) = _Thunks[6];
                *(void**)(vfptr0 + 128) = _Thunks[7];
                *(void**)(vfptr0 + 136) = _Thunks[8];
                *(void**)(vfptr0 + 144) = _Thunks[9];
                *(void**)(vfptr0 + 152) = _Thunks[10];
                *(void**)(vfptr0 + 160) = _Thunks[11];
                *(void**)(vfptr0 + 168) = _Thunks[12];
                *(void**)(vfptr0 + 176) = _Thunks[13];
                *(void**)(vfptr0 + 184) = _Thunks[14];
                *(void**)(vfptr0 + 192) = _Thunks[15];
                *(void**)(vfptr0 + 200) = _Thunks[16];
                *(void**)(vfptr0 + 208) = _Thunks[17];
                *(void**)(vfptr0 + 216) = _Thunks[18];
                *(void**)(vfptr0 + 224) = _Thunks[19];
                *(void**)(vfptr0 + 232) = _Thunks[20];
            }

            ((void**)__Instance)[0] = __ManagedVTables[0];
        }

        /// <summary>
        /// Two wrappers are equal when they point at the same native object, even if they are
        /// different managed objects; two nulls are equal.
        /// </summary>
        public static bool operator==(IBlock obj1, IBlock obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            // Exactly one side is null, so the pair cannot be equal and __Instance is never read
            // on a null reference.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IBlock obj1, IBlock obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            // Any object that is not an IBlock casts to null and compares unequal.
            var inst = obj as IBlock;
            // Both comparisons use the overloaded operators, so equality ends in the
            // native-address check.
            return inst != (IBlock)null && inst == this;
        }

        /// <summary>
        /// Hashes the native address, which matches the equality rule, so wrappers of one native
        /// object share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}

/*
 * Wraps a native trained model as an abstract managed class. Its subclasses classify an object
 * into a result list, report category labels, languages and classifier type, and save the model to
 * a file. Unlike the list wrappers, it declares its own pointer, ownership and original-table
 * fields and its own map from native pointer to wrapper. A wrapper either adopts an existing
 * native pointer through __CreateInstance or allocates its own block. An allocated block is
 * pointed at a shared managed table whose slots 7 to 11 lead to five managed hooks. Equality and
 * hashing follow the native pointer.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Delegates = FREngine.Delegates;

namespace FREngine
{
    /// <unmanaged>class IModel</unmanaged>
    /// <unmanaged-short>IModel</unmanaged-short>
    public unsafe abstract partial class IModel : global::System.IDisposable
    {
        #region Virtual table interop

        /// <summary>
        /// Mirrors the native layout, which is a single table pointer at offset 0. The eight bytes
        /// are what the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default constructor, bound by its mangled export name in the FREngine
            /// library.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IModel@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor; the source instance is passed as the second pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IModel@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// __ownsNativeInstance is set true by the two allocating constructors. __OriginalVTables
        /// holds the table pointer found before any replacement, and SetupVTables uses it as its
        /// done-once marker.
        /// </summary>
        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native object. It is IntPtr.Zero when the pointer constructor receives
        /// null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Static delegate fields keep the delegates reachable for as long as native code may call
        /// the function pointers made from them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _ClassifyDelegateInstance;

        /// <summary>
        /// Target of slot 7 in the managed table; returns 0.
        /// </summary>
        private static int _ClassifyDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Object, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetCategoryLabelsDelegateInstance;

        /// <summary>
        /// Target of slot 8 in the managed table; returns 0.
        /// </summary>
        private static int _GetCategoryLabelsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetLanguagesDelegateInstance;

        /// <summary>
        /// Target of slot 9 in the managed table; returns 0.
        /// </summary>
        private static int _GetLanguagesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ClassifierTypeEnumPtr _GetClassifierTypeDelegateInstance;

        /// <summary>
        /// Target of slot 10 in the managed table; returns 0.
        /// </summary>
        private static int _GetClassifierTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ClassifierTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// Target of slot 11 in the managed table, with the path marshalled as a managed string;
        /// returns 0.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string FilePath)
        {
            return 0;
        }

        /// <summary>
        /// Maps each block allocated by the managed constructors back to its wrapper. Pointers
        /// adopted through __CreateInstance are not added.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IModel> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IModel>();

        /// <summary>
        /// Static, so all IModel instances share one managed table and one set of five hook
        /// pointers.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native object without allocating and without touching
        /// NativeToManagedMap.
        /// </summary>
        internal static IModel __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IModelInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native layout by value.
        /// </summary>
        internal static IModel __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IModelInternal(native, skipVTables);
        }

        /// <summary>
        /// There is no base call here. A null pointer leaves __Instance at IntPtr.Zero. A non-null
        /// pointer has its current table recorded, so SetupVTables would leave that object's table
        /// in place.
        /// </summary>
        private protected IModel(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };
        }

        /// <summary>
        /// This constructor does not chain to the pointer constructor, so __OriginalVTables is
        /// still null and SetupVTables runs in full.
        /// </summary>
        private protected IModel()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IModel. In that case the block keeps its current table pointer.
            SetupVTables(GetType().FullName == "FREngine.IModel");
        }

        private protected IModel(IModel _0)
        {
            // A null source throws ArgumentNullException because the native copy constructor takes
            // a C++ reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IModel.__Internal*) __Instance) = *((IModel.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IModel");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Order matters: record the original table, build the thunks once, build the shared table
        /// once, then overwrite this block's table pointer. Example: 96 bytes give 12 eight-byte
        /// slots. Slots 0 to 6 are copied and slots 7 to 11 are set to the five hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Already recorded, for example an adopted native object, so nothing is replaced.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };

            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Runs once per type. Each += on a null delegate field yields just the hook.
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                _ClassifyDelegateInstance += _ClassifyDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_ClassifyDelegateInstance).ToPointer();
                _GetCategoryLabelsDelegateInstance += _GetCategoryLabelsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetCategoryLabelsDelegateInstance).ToPointer();
                _GetLanguagesDelegateInstance += _GetLanguagesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetLanguagesDelegateInstance).ToPointer();
                _GetClassifierTypeDelegateInstance += _GetClassifierTypeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetClassifierTypeDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The seven copied slots come from the first instance to reach here; every later
                // instance reuses this table.
                var vtable = (IntPtr*) Marshal.AllocHGlobal(96).ToPointer();
                __ManagedVTables[0] = vtable;
                var originalVTable = (IntPtr*) *(IntPtr*) __Instance;
                for (int i = 0; i < 7; i++)
                    vtable[i] = originalVTable[i];
                vtable[7] = (IntPtr) _Thunks[0];
                vtable[8] = (IntPtr) _Thunks[1];
                vtable[9] = (IntPtr) _Thunks[2];
                vtable[10] = (IntPtr) _Thunks[3];
                vtable[11] = (IntPtr) _Thunks[4];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address.
        /// </summary>
        public static bool operator==(IModel obj1, IModel obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IModel obj1, IModel obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Non-IModel objects give false; IModel objects are compared through operator==.
            var result = obj as IModel;
            return result != null && result == this;
        }

        /// <summary>
        /// Uses the native pointer, which matches the pointer-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #endregion

        #region Wrappers

        public abstract global::FREngine.IClassificationResults Classify(global::FREngine.IClassificationObject Object);

        public abstract global::FREngine.IStringsCollection GetCategoryLabels();

        public abstract global::FREngine.IStringsCollection GetLanguages();

        public abstract global::FREngine.ClassifierTypeEnum GetClassifierType();

        public abstract void SaveToFile(string FilePath);

        #endregion

        #region Properties

        /// <summary>
        /// Each property read calls its getter again; no value is cached in this class.
        /// </summary>
        public global::FREngine.IStringsCollection CategoryLabels { get => GetCategoryLabels(); }

        public global::FREngine.IStringsCollection Languages { get => GetLanguages(); }

        public global::FREngine.ClassifierTypeEnum ClassifierType { get => GetClassifierType(); }

        #endregion
    }
}

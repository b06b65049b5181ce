/*
 * Wraps a native list-level object behind an abstract managed class whose properties forward to
 * abstract Get/Put methods. Instances either wrap an existing native address or allocate an 8-byte
 * block of their own, register it in NativeToManagedMap and redirect its virtual-table pointer.
 * The redirected 19-slot table is built once and shared by every instance: its first seven slots
 * are copied from the instance's current table, and the remaining twelve point to static hook
 * methods through delegate thunks. Equality and hashing go by native address, so two wrappers of
 * the same native object compare equal.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IListLevel : IDisposable
    {
        /// <summary>
        /// Native layout is a single pointer at offset 0, the virtual-table pointer, so the size is
        /// 8 bytes on a 64-bit process and sizeof of this struct sets how much memory the
        /// allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the native default constructor from the FREngine library with the Cdecl
            /// convention; it takes the instance address to construct in place.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IListLevel@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imports the native copy constructor: the first argument is the target instance, the
            /// second the source instance address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IListLevel@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to its managed wrapper; only the two allocating constructors add
        /// entries here, and a ConcurrentDictionary lets several threads register at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IListLevel> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IListLevel>();
        /// <summary>
        /// Holds the virtual-table pointer the instance had before SetupVTables replaced it; a
        /// non-null value also marks setup as already done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// True only when this wrapper reserved the native memory itself through AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object without allocating or registering it, and leaves
        /// __ownsNativeInstance false.
        /// </summary>
        private protected IListLevel(void* native, bool skipVTables = false)
        {
            // On a null address the wrapper keeps __Instance at IntPtr.Zero and __OriginalVTables
            // null.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Reads the first pointer-sized word of the object, its virtual-table pointer, and
            // stores it; because this array is now non-null, a later SetupVTables call returns at
            // once.
            __OriginalVTables = new void*[]{ ((IntPtr*) __Instance)[0].ToPointer() };
        }

        private protected IListLevel()
        {
            // Reserves sizeof(__Internal) bytes, 8 here, from the unmanaged heap for the object
            // this wrapper owns.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IListLevel.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // When the runtime type's full name is exactly FREngine.IListLevel, setup only records
            // the original table pointer; any other runtime type gets the managed table installed.
            SetupVTables(GetType().FullName == "FREngine.IListLevel");
        }

        /// <summary>
        /// Requires a non-null source, then allocates and registers a new owned block like the
        /// parameterless constructor.
        /// </summary>
        private protected IListLevel(global::FREngine.IListLevel _0)
        {
            // A null argument raises ArgumentNullException, because the native parameter is a C++
            // reference that cannot be null.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IListLevel.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___arg0 = _0.__Instance;
            *((IListLevel.__Internal*) __Instance) = *((IListLevel.__Internal*) ___arg0);
            SetupVTables(GetType().FullName == "FREngine.IListLevel");
        }

        /// <summary>
        /// Converts the address to a pointer and hands it, with skipVTables, to the nested
        /// IListLevelInternal type, the concrete type this file creates for wrapping.
        /// </summary>
        internal static IListLevel __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IListLevelInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that passes the __Internal struct by value to IListLevelInternal instead of an
        /// address.
        /// </summary>
        internal static IListLevel __CreateInstance(global::FREngine.IListLevel.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IListLevelInternal(native, skipVTables);
        }

        /// <summary>
        /// Forwards to the Dispose overload taking true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        public abstract global::FREngine.IEngine GetApplication();

        public abstract int GetLevelIndex();

        public abstract global::FREngine.NumberingStyleEnum GetNumberingStyle();

        public abstract void PutNumberingStyle(global::FREngine.NumberingStyleEnum Value);

        public abstract int GetStartNumber();

        public abstract void PutStartNumber(int Value);

        public abstract string GetBulletSymbol();

        public abstract void PutBulletSymbol(string Value);

        public abstract int GetRestartNumberingOnUpperListLevelOccurrence();

        public abstract void PutRestartNumberingOnUpperListLevelOccurrence(int Value);

        public abstract string GetTemplateText();

        public abstract void PutTemplateText(string Value);

        /// <summary>
        /// Each property below forwards to its abstract Get or Put method, so reading or writing a
        /// property always runs the subclass's implementation.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int LevelIndex
        {
            get
            {
                return GetLevelIndex();
            }
        }

        public global::FREngine.NumberingStyleEnum NumberingStyle
        {
            get
            {
                return GetNumberingStyle();
            }
            set
            {
                PutNumberingStyle(value);
            }
        }

        public int StartNumber
        {
            get
            {
                return GetStartNumber();
            }
            set
            {
                PutStartNumber(value);
            }
        }

        public string BulletSymbol
        {
            get
            {
                return GetBulletSymbol();
            }
            set
            {
                PutBulletSymbol(value);
            }
        }

        public int RestartNumberingOnUpperListLevelOccurrence
        {
            get
            {
                return GetRestartNumberingOnUpperListLevelOccurrence();
            }
            set
            {
                PutRestartNumberingOnUpperListLevelOccurrence(value);
            }
        }

        public string TemplateText
        {
            get
            {
                return GetTemplateText();
            }
            set
            {
                PutTemplateText(value);
            }
        }

        /// <summary>
        /// Static delegate fields keep each delegate reachable; a function pointer from
        /// Marshal.GetFunctionPointerForDelegate stays valid only while its delegate is alive, and
        /// native code calls through these pointers.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetLevelIndexDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_NumberingStyleEnumPtr _GetNumberingStyleDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_NumberingStyleEnum _PutNumberingStyleDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetStartNumberDelegateInstance;

        private static Delegates.Func_int_IntPtr_int _PutStartNumberDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetBulletSymbolDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _PutBulletSymbolDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetRestartNumberingOnUpperListLevelOccurrenceDelegateInstance;

        private static Delegates.Func_int_IntPtr_int _PutRestartNumberingOnUpperListLevelOccurrenceDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTemplateTextDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _PutTemplateTextDelegateInstance;

        /// <summary>
        /// Single managed virtual table, allocated once and shared by every instance whose table
        /// pointer SetupVTables replaces.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Twelve native-callable function pointers, one per hook, in the order they take in table
        /// slots 7 to 18.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Every hook below returns 0 and leaves its arguments untouched; native calls through the
        /// managed table's slots 7 to 18 arrive here.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetLevelIndexDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetNumberingStyleDelegateHook(global::System.IntPtr __instance, global::FREngine.NumberingStyleEnum* Result)
        {
            return 0;
        }

        private static int _PutNumberingStyleDelegateHook(global::System.IntPtr __instance, global::FREngine.NumberingStyleEnum Value)
        {
            return 0;
        }

        private static int _GetStartNumberDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutStartNumberDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetBulletSymbolDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutBulletSymbolDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetRestartNumberingOnUpperListLevelOccurrenceDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutRestartNumberingOnUpperListLevelOccurrenceDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetTemplateTextDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutTemplateTextDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        /// <summary>
        /// Replaces the instance's virtual-table pointer with the shared managed table; needs
        /// __Instance to point at readable memory whose first word is a table pointer.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per instance: it returns early after a prior call or when the
            // pointer-wrapping constructor has already recorded the table.
            if (__OriginalVTables != null)
                return;

            // Keeps the table pointer the instance holds before it is overwritten at the end of
            // this method.
            __OriginalVTables = new void*[]{ ((IntPtr*) __Instance)[0].ToPointer() };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunks are created lazily on the first full setup and then reused, because the array
            // is static.
            if (_Thunks == null)
            {
                _Thunks = new void*[12];

                // Adding to a null delegate field just stores the hook, so the field holds exactly
                // one method and the pointer taken next calls only that hook.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetLevelIndexDelegateInstance += _GetLevelIndexDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetLevelIndexDelegateInstance).ToPointer();

                _GetNumberingStyleDelegateInstance += _GetNumberingStyleDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetNumberingStyleDelegateInstance).ToPointer();

                _PutNumberingStyleDelegateInstance += _PutNumberingStyleDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutNumberingStyleDelegateInstance).ToPointer();

                _GetStartNumberDelegateInstance += _GetStartNumberDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetStartNumberDelegateInstance).ToPointer();

                _PutStartNumberDelegateInstance += _PutStartNumberDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutStartNumberDelegateInstance).ToPointer();

                _GetBulletSymbolDelegateInstance += _GetBulletSymbolDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetBulletSymbolDelegateInstance).ToPointer();

                _PutBulletSymbolDelegateInstance += _PutBulletSymbolDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutBulletSymbolDelegateInstance).ToPointer();

                _GetRestartNumberingOnUpperListLevelOccurrenceDelegateInstance += _GetRestartNumberingOnUpperListLevelOccurrenceDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetRestartNumberingOnUpperListLevelOccurrenceDelegateInstance).ToPointer();

                _PutRestartNumberingOnUpperListLevelOccurrenceDelegateInstance += _PutRestartNumberingOnUpperListLevelOccurrenceDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutRestartNumberingOnUpperListLevelOccurrenceDelegateInstance).ToPointer();

                _GetTemplateTextDelegateInstance += _GetTemplateTextDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetTemplateTextDelegateInstance).ToPointer();

                _PutTemplateTextDelegateInstance += _PutTemplateTextDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutTemplateTextDelegateInstance).ToPointer();
            }

            // The table is built only once, so its first seven slots come from whichever instance
            // first reached this point.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 19 slots of 8 bytes each, 152 bytes: seven copied entries plus twelve thunks,
                // placing _Thunks[i] in slot i + 7, so _Thunks[0] goes to slot 7 and _Thunks[11]
                // to slot 18.
                var vfptr0 = Marshal.AllocHGlobal(19 * 8);

                // Entries 0 to 6 are copied from the table the instance points to at this moment;
                // the twelve assignments after them fill slots 7 to 18 from _Thunks in order.
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((IntPtr*) vfptr0)[0+0] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+0];

                ((IntPtr*) vfptr0)[0+1] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+1];

                ((IntPtr*) vfptr0)[0+2] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+2];

                ((IntPtr*) vfptr0)[0+3] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+3];

                ((IntPtr*) vfptr0)[0+4] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+4];

                ((IntPtr*) vfptr0)[0+5] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+5];

                ((IntPtr*) vfptr0)[0+6] = ((IntPtr*) ((IntPtr*) __Instance)[0+0])[0+6];

                ((IntPtr*) vfptr0)[7] = (IntPtr) _Thunks[0];

                ((IntPtr*) vfptr0)[8] = (IntPtr) _Thunks[1];

                ((IntPtr*) vfptr0)[9] = (IntPtr) _Thunks[2];

                ((IntPtr*) vfptr0)[10] = (IntPtr) _Thunks[3];

                ((IntPtr*) vfptr0)[11] = (IntPtr) _Thunks[4];

                ((IntPtr*) vfptr0)[12] = (IntPtr) _Thunks[5];

                ((IntPtr*) vfptr0)[13] = (IntPtr) _Thunks[6];

                ((IntPtr*) vfptr0)[14] = (IntPtr) _Thunks[7];

                ((IntPtr*) vfptr0)[15] = (IntPtr) _Thunks[8];

                ((IntPtr*) vfptr0)[16] = (IntPtr) _Thunks[9];

                ((IntPtr*) vfptr0)[17] = (IntPtr) _Thunks[10];

                ((IntPtr*) vfptr0)[18] = (IntPtr) _Thunks[11];
            }

            ((IntPtr*) __Instance)[0] = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two null references are equal, a null and a non-null are not, and otherwise the native
        /// addresses decide, so separate wrappers of one native object compare equal.
        /// </summary>
        public static bool operator==(global::FREngine.IListLevel obj1, global::FREngine.IListLevel obj2)
        {
            bool isNull1 = ReferenceEquals(obj1, null);
            bool isNull2 = ReferenceEquals(obj2, null);

            if (isNull1 && isNull2)
            {
                return true;
            }

            if (isNull1 != isNull2)
            {
                return false;
            }

            // Compares addresses only; no state is read from the native objects.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(global::FREngine.IListLevel obj1, global::FREngine.IListLevel obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an IListLevel gives false; otherwise the == operator compares
        /// native addresses.
        /// </summary>
        public override bool Equals(global::System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var item = obj as global::FREngine.IListLevel;
            return item != null && item == this;
        }

        /// <summary>
        /// Hashes the native address so that wrappers equal under == give the same hash code, which
        /// keeps them consistent as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}

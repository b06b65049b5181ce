/*
 * Describes a custom dictionary to the native engine by giving each managed instance a small
 * unmanaged object whose vtable routes native calls into managed delegates. A derived class
 * supplies the dictionary setter and the prefix and fuzzy flags, and the CheckPrefixes and
 * FullFuzzySupport properties only forward to those overrides. Constructing a new instance
 * allocates the native object, registers it in NativeToManagedMap, then has SetupVTables swap in a
 * shared table of thunks, so construction must finish before the pointer reaches native code.
 * Wrapping an existing pointer instead keeps that object's own vtable untouched.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe class IExternalDictionaryDescription : FREngine.IDictionaryDescription, global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IExternalDictionaryDescription@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IExternalDictionaryDescription@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        public abstract void SetDictionary(FREngine.IExternalDictionary Dictionary);
        
        /// <summary>
        /// Getter and setter pairs are implemented by the derived class; the public properties read
        /// and write only through them, so the derived class decides where the flag values live.
        /// </summary>
        public abstract bool GetCheckPrefixes();
        
        public abstract void PutCheckPrefixes(bool NewValue);
        
        public abstract bool GetFullFuzzySupport();
        
        public abstract void PutFullFuzzySupport(bool NewValue);
        
        /// <summary>
        /// Wraps a pointer that already exists on the native side in the concrete internal subclass
        /// instead of allocating a new object.
        /// </summary>
        internal static global::FREngine.IExternalDictionaryDescription __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IExternalDictionaryDescriptionInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Same as above, but starts from the struct value, whose only field is the vtable pointer.
        /// </summary>
        internal static global::FREngine.IExternalDictionaryDescription __CreateInstance(global::FREngine.IExternalDictionaryDescription.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IExternalDictionaryDescriptionInternal(native, skipVTables);
        }

        /// <summary>
        /// The base constructor gets a null pointer and false, so this class sets __Instance
        /// itself. With a null pointer it leaves __Instance for the calling constructor to fill.
        /// Otherwise it records the object's current vtable pointer, and because __OriginalVTables
        /// is then non-null, any later SetupVTables returns at once and this native vtable is never
        /// replaced.
        /// </summary>
        private protected IExternalDictionaryDescription(void* native, bool skipVTables = false) : base((void*) 0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance};
        }

        /// <summary>
        /// Runs the pointer constructor with null first, which leaves __OriginalVTables null so
        /// SetupVTables below goes ahead.
        /// </summary>
        private protected IExternalDictionaryDescription() : this((void*) 0)
        {
            // Eight bytes hold just the vtable pointer that SetupVTables writes; this instance
            // owns the block.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Keyed by the native address, so code that holds only the pointer can get back to
            // this wrapper.
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() always names a derived type and this comparison
            // is false; the full thunk table is therefore installed rather than just the
            // original-vtable record.
            SetupVTables(GetType().FullName == "FREngine.IExternalDictionaryDescription");
        }

        private protected IExternalDictionaryDescription(global::FREngine.IExternalDictionaryDescription _0) : this((void*) 0)
        {
            // A null source throws ArgumentNullException, matching the native reference parameter,
            // which cannot be null.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___arg0 = _0.__Instance;
            *((IExternalDictionaryDescription.__Internal*) __Instance) = *((IExternalDictionaryDescription.__Internal*) ___arg0);
            SetupVTables(GetType().FullName == "FREngine.IExternalDictionaryDescription");
        }

        public bool CheckPrefixes
        {
            get
            {
                return GetCheckPrefixes();
            }

            set
            {
                PutCheckPrefixes(value);
            }
        }

        public bool FullFuzzySupport
        {
            get
            {
                return GetFullFuzzySupport();
            }

            set
            {
                PutFullFuzzySupport(value);
            }
        }

        /// <summary>
        /// Equality is by native address, not wrapper identity: two wrappers around the same
        /// pointer compare equal, two nulls are equal, and null against non-null is unequal.
        /// </summary>
        public static bool operator==(IExternalDictionaryDescription obj1, IExternalDictionaryDescription obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IExternalDictionaryDescription obj1, IExternalDictionaryDescription obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null or any object that is not this wrapper type is unequal; otherwise it defers to the
        /// address comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) {
                return false;
            }
            var __obj_cast = obj as IExternalDictionaryDescription;
            return !ReferenceEquals(__obj_cast, null) && __obj_cast == this;
        }
        
        /// <summary>
        /// Hashes the same address that equality compares, so equal wrappers land in the same
        /// bucket in hash-based collections.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
        
        /// <summary>
        /// Delegate fields are static so they stay reachable for the life of the process; a pointer
        /// from Marshal.GetFunctionPointerForDelegate is only valid while its delegate has not been
        /// collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Each hook has the native slot's shape: object pointer first, then the argument or a
        /// pointer for the result, returning an int; every hook in this class returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr _GetTypeDelegateInstance;
        
        private static int _GetTypeDelegateHook(global::System.IntPtr __instance, FREngine.DictionaryTypeEnum* Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetWeightDelegateInstance;
        
        private static int _GetWeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_int _PutWeightDelegateInstance;
        
        private static int _PutWeightDelegateHook(global::System.IntPtr __instance, int NewValue)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsStandardDictionaryDescriptionDelegateInstance;
        
        private static int _GetAsStandardDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsUserDictionaryDescriptionDelegateInstance;
        
        private static int _GetAsUserDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRegExpDictionaryDescriptionDelegateInstance;
        
        private static int _GetAsRegExpDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsExternalDictionaryDescriptionDelegateInstance;
        
        private static int _GetAsExternalDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _SetDictionaryDelegateInstance;
        
        private static int _SetDictionaryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Dictionary)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetCheckPrefixesDelegateInstance;
        
        private static int _GetCheckPrefixesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutCheckPrefixesDelegateInstance;
        
        private static int _PutCheckPrefixesDelegateHook(global::System.IntPtr __instance, bool NewValue)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetFullFuzzySupportDelegateInstance;
        
        private static int _GetFullFuzzySupportDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutFullFuzzySupportDelegateInstance;
        
        private static int _PutFullFuzzySupportDelegateHook(global::System.IntPtr __instance, bool NewValue)
        {
            return 0;
        }
        
        /// <summary>
        /// Shared by all instances: the table is built once from the first instance that reaches
        /// SetupVTables, including its seven copied leading slots, and every later owned object
        /// points at that same block.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 13 hooks, in the order they occupy the vtable from slot 7
        /// onward.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Installs the managed vtable on __Instance and finally writes the table's address into
        /// the object's first word. It does nothing when an original vtable is already recorded,
        /// which makes repeat calls and wrapped native pointers no-ops; destructorOnly stops right
        /// after recording the original.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)__Instance};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk index k ends up in vtable slot 7 + k, so this order must match the native
                // method order; for example index 8, SetDictionary, lands at byte 120 = 15 × 8.
                _Thunks = new void*[13];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetWeightDelegateInstance += _GetWeightDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetWeightDelegateInstance).ToPointer();
                _PutWeightDelegateInstance += _PutWeightDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutWeightDelegateInstance).ToPointer();
                _GetAsStandardDictionaryDescriptionDelegateInstance += _GetAsStandardDictionaryDescriptionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetAsStandardDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsUserDictionaryDescriptionDelegateInstance += _GetAsUserDictionaryDescriptionDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAsUserDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsRegExpDictionaryDescriptionDelegateInstance += _GetAsRegExpDictionaryDescriptionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAsRegExpDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsExternalDictionaryDescriptionDelegateInstance += _GetAsExternalDictionaryDescriptionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetAsExternalDictionaryDescriptionDelegateInstance).ToPointer();
                _SetDictionaryDelegateInstance += _SetDictionaryDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_SetDictionaryDelegateInstance).ToPointer();
                _GetCheckPrefixesDelegateInstance += _GetCheckPrefixesDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetCheckPrefixesDelegateInstance).ToPointer();
                _PutCheckPrefixesDelegateInstance += _PutCheckPrefixesDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutCheckPrefixesDelegateInstance).ToPointer();
                _GetFullFuzzySupportDelegateInstance += _GetFullFuzzySupportDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetFullFuzzySupportDelegateInstance).ToPointer();
                _PutFullFuzzySupportDelegateInstance += _PutFullFuzzySupportDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutFullFuzzySupportDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 160 bytes is 20 pointer slots of 8 bytes: slots 0 to 6 (bytes 0 to 48) are
                // copied from the table the instance currently points at, and slots 7 to 19 (bytes
                // 56 to 152) take thunks 0 to 12.
                var vfptr0 = Marshal.AllocHGlobal(160);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(IntPtr*) (vfptr0 + 0) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 0);
                *(IntPtr*) (vfptr0 + 8) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 8);
                *(IntPtr*) (vfptr0 + 16) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 16);
                *(IntPtr*) (vfptr0 + 24) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 24);
                *(IntPtr*) (vfptr0 + 32) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 32);
                *(IntPtr*) (vfptr0 + 40) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 40);
                *(IntPtr*) (vfptr0 + 48) = *(IntPtr*) (new IntPtr(*(void**) __Instance) + 48);
                *(IntPtr*) (vfptr0 + 56) = (IntPtr) _Thunks[0];
                *(IntPtr*) (vfptr0 + 64) = (IntPtr) _Thunks[1];
                *(IntPtr*) (vfptr0 + 72) = (IntPtr) _Thunks[2];
                *(IntPtr*) (vfptr0 + 80) = (IntPtr) _Thunks[3];
                *(IntPtr*) (vfptr0 + 88) = (IntPtr) _Thunks[4];
                *(IntPtr*) (vfptr0 + 96) = (IntPtr) _Thunks[5];
                *(IntPtr*) (vfptr0 + 104) = (IntPtr) _Thunks[6];
                *(IntPtr*) (vfptr0 + 112) = (IntPtr) _Thunks[7];
                *(IntPtr*) (vfptr0 + 120) = (IntPtr) _Thunks[8];
                *(IntPtr*) (vfptr0 + 128) = (IntPtr) _Thunks[9];
                *(IntPtr*) (vfptr0 + 136) = (IntPtr) _Thunks[10];
                *(IntPtr*) (vfptr0 + 144) = (IntPtr) _Thunks[11];
                *(IntPtr*) (vfptr0 + 152) = (IntPtr) _Thunks[12];
            }
            *(IntPtr*) (__Instance + 0) = (IntPtr) __ManagedVTables[0];
            }
        }
    }
}

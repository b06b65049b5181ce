/*
 * Wraps a native settings object for compressed mixed-raster PDF output in an abstract managed
 * class whose properties forward to abstract Get and Put methods. An instance can wrap an existing
 * native pointer through __CreateInstance and the pointer constructor. It can also own an 8-byte
 * unmanaged block whose vtable pointer is redirected to a managed table. That table is built once
 * and shared: its first seven slots are copied from a native table, and the next 21 point at
 * function pointers made from static delegates. Equality and hashing use the native address, so
 * two wrappers of the same object compare equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IPDFMRCParams : global::System.IDisposable
    {
        /// <summary>
        /// Native layout of the object: one 8-byte vtable pointer at offset 0 and nothing else. The
        /// sizeof of this struct is the number of bytes the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFMRCParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFMRCParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Each delegate is kept in a static field because its function pointer is stored in the
        /// shared managed vtable. If the delegate were collected, native calls through that slot
        /// would reach a pointer that is no longer valid.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Bool getters take their result by reference and setters take it by value. The Get and
        /// Put pairs declared below fill consecutive thunk slots in this same order.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetKeepBackgroundDelegateInstance;

        private static int _GetKeepBackgroundDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutKeepBackgroundDelegateInstance;

        private static int _PutKeepBackgroundDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        private static int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutBackgroundColorDelegateInstance;

        private static int _PutBackgroundColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundDownSamplingDelegateInstance;

        private static int _GetBackgroundDownSamplingDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutBackgroundDownSamplingDelegateInstance;

        private static int _PutBackgroundDownSamplingDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetMonochromeTextDelegateInstance;

        private static int _GetMonochromeTextDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutMonochromeTextDelegateInstance;

        private static int _PutMonochromeTextDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetTextColorDelegateInstance;

        private static int _GetTextColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutTextColorDelegateInstance;

        private static int _PutTextColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetColorMaskDownSamplingDelegateInstance;

        private static int _GetColorMaskDownSamplingDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutColorMaskDownSamplingDelegateInstance;

        private static int _PutColorMaskDownSamplingDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// The three-state setting is read through a pointer to the enum and written by value;
        /// these delegates fill thunk slots 13 and 14.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetProcessPicturesAsBackgroundDelegateInstance;

        private static int _GetProcessPicturesAsBackgroundDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutProcessPicturesAsBackgroundDelegateInstance;

        private static int _PutProcessPicturesAsBackgroundDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseBwImageAsTextMaskDelegateInstance;

        private static int _GetUseBwImageAsTextMaskDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseBwImageAsTextMaskDelegateInstance;

        private static int _PutUseBwImageAsTextMaskDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetAssignPdfLayersToMrcPlanesDelegateInstance;

        private static int _GetAssignPdfLayersToMrcPlanesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutAssignPdfLayersToMrcPlanesDelegateInstance;

        private static int _PutAssignPdfLayersToMrcPlanesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseMultipleMasksDelegateInstance;

        private static int _GetUseMultipleMasksDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseMultipleMasksDelegateInstance;

        private static int _PutUseMultipleMasksDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Maps a native address to the managed object that owns it. Only the two allocating
        /// constructors add entries; wrappers made from an existing pointer are not registered. The
        /// concurrent dictionary lets several threads register without a separate lock.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFMRCParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFMRCParams>();

        /// <summary>
        /// Address of the native object. It stays zero when the pointer constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer the object had before SetupVTables replaced it. A non-null
        /// array also marks that setup has already run for this object.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// One managed vtable shared by every instance, built from the native table of the first
        /// object that needs it.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// The 21 function pointers made from the static delegates, in slot order from
        /// GetApplication through the UseMultipleMasks setter. It is built once, by the first
        /// object set up.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Fills the managed table: copies the first baseClassVTableSize native slots, then writes
        /// thunk i at byte offset (7 + i) * 8, for example thunk 0 at 56 and thunk 20 at 216. Those
        /// offsets are fixed and assume a base size of 7. The target must hold 28 pointers;
        /// SetupVTables allocates 7 * 8 + 21 * 8 = 224 bytes, so the last write ends exactly at the
        /// end of the block.
        /// </summary>
        private static void SetupManagedVTables(IntPtr native, IntPtr managed, int baseClassVTableSize)
        {
            // Each slot is one 8-byte pointer, so slot i sits at byte i * 8 in both tables.
            for (int i = 0; i < baseClassVTableSize; i++)
                *(void**)(managed + i * 8) = *(void**)(native + i * 8);

            *(IntPtr*) (managed + 56) = (IntPtr) _Thunks[0];
            *(IntPtr*) (managed + 64) = (IntPtr) _Thunks[1];
            *(IntPtr*) (managed + 72) = (IntPtr) _Thunks[2];
            *(IntPtr*) (managed + 80) = (IntPtr) _Thunks[3];
            *(IntPtr*) (managed + 88) = (IntPtr) _Thunks[4];
            *(IntPtr*) (managed + 96) = (IntPtr) _Thunks[5];
            *(IntPtr*) (managed + 104) = (IntPtr) _Thunks[6];
            *(IntPtr*) (managed + 112) = (IntPtr) _Thunks[7];
            *(IntPtr*) (managed + 120) = (IntPtr) _Thunks[8];
            *(IntPtr*) (managed + 128) = (IntPtr) _Thunks[9];
            *(IntPtr*) (managed + 136) = (IntPtr) _Thunks[10];
            *(IntPtr*) (managed + 144) = (IntPtr) _Thunks[11];
            *(IntPtr*) (managed + 152) = (IntPtr) _Thunks[12];
            *(IntPtr*) (managed + 160) = (IntPtr) _Thunks[13];
            *(IntPtr*) (managed + 168) = (IntPtr) _Thunks[14];
            *(IntPtr*) (managed + 176) = (IntPtr) _Thunks[15];
            *(IntPtr*) (managed + 184) = (IntPtr) _Thunks[16];
            *(IntPtr*) (managed + 192) = (IntPtr) _Thunks[17];
            *(IntPtr*) (managed + 200) = (IntPtr) _Thunks[18];
            *(IntPtr*) (managed + 208) = (IntPtr) _Thunks[19];
            *(IntPtr*) (managed + 216) = (IntPtr) _Thunks[20];
        }

        /// <summary>
        /// True only for objects whose native block was allocated with AllocHGlobal by a managed
        /// constructor.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer without allocating anything. The result is an
        /// IPDFMRCParamsInternal and is not added to NativeToManagedMap.
        /// </summary>
        internal static IPDFMRCParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IPDFMRCParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native struct by value.
        /// </summary>
        internal static IPDFMRCParams __CreateInstance(IPDFMRCParams.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IPDFMRCParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Used for wrapping: a null pointer leaves __Instance at zero. Recording the current
        /// vtable here means any later SetupVTables call returns at once, so a wrapped native
        /// object keeps its own table.
        /// </summary>
        private protected IPDFMRCParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[1];
            __OriginalVTables[0] = *(void**) (__Instance + 0);
        }

        /// <summary>
        /// Creates a managed-backed object: allocates the native block, registers it, and points
        /// its vtable at the managed table. For any derived type the name test is false, so the
        /// full thunk table is installed.
        /// </summary>
        private protected IPDFMRCParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IPDFMRCParams.__Internal));
            __ownsNativeInstance = true;
            // Registered under the new address so that the address can be mapped back to this
            // object.
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPDFMRCParams");
        }

        /// <summary>
        /// A null argument raises ArgumentNullException. The setup matches the default constructor,
        /// and the argument's block is copied into the new one.
        /// </summary>
        private protected IPDFMRCParams(IPDFMRCParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IPDFMRCParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IPDFMRCParams.__Internal*) __Instance) = *((IPDFMRCParams.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IPDFMRCParams");
        }

        /// <summary>
        /// Installs the managed vtable at most once per object. It saves the current table pointer,
        /// builds the shared thunks and managed table on first use, and then overwrites the
        /// object's vtable pointer. With destructorOnly true it stops after saving the original
        /// pointer, and the object keeps its native table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Objects from the pointer constructor, and repeated calls, already have
            // __OriginalVTables set and are left unchanged.
            if (__OriginalVTables != null)
                // VTables already setup
                return;

            __OriginalVTables = new void*[1];
            __OriginalVTables[0] = *(void**) (__Instance + 0);

            if (destructorOnly) return;

            // A new 21-entry array is made on every call. Its length still sizes the managed table
            // below, even when _Thunks is already set.
            var vfptr0 = new void*[21];

            lock (__VTablesLock)
            {
            // Runs only for the first object set up. Later objects reuse _Thunks and the delegates
            // held in the static fields.
            if (_Thunks == null)
            {
                // Adding to a null delegate field yields a delegate for the hook alone. The field
                // then keeps that delegate alive for the pointer taken on the next line.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                vfptr0[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetKeepBackgroundDelegateInstance += _GetKeepBackgroundDelegateHook;
                vfptr0[1] = Marshal.GetFunctionPointerForDelegate(_GetKeepBackgroundDelegateInstance).ToPointer();

                _PutKeepBackgroundDelegateInstance += _PutKeepBackgroundDelegateHook;
                vfptr0[2] = Marshal.GetFunctionPointerForDelegate(_PutKeepBackgroundDelegateInstance).ToPointer();

                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                vfptr0[3] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorDelegateInstance).ToPointer();

                _PutBackgroundColorDelegateInstance += _PutBackgroundColorDelegateHook;
                vfptr0[4] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundColorDelegateInstance).ToPointer();

                _GetBackgroundDownSamplingDelegateInstance += _GetBackgroundDownSamplingDelegateHook;
                vfptr0[5] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundDownSamplingDelegateInstance).ToPointer();

                _PutBackgroundDownSamplingDelegateInstance += _PutBackgroundDownSamplingDelegateHook;
                vfptr0[6] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundDownSamplingDelegateInstance).ToPointer();

                _GetMonochromeTextDelegateInstance += _GetMonochromeTextDelegateHook;
                vfptr0[7] = Marshal.GetFunctionPointerForDelegate(_GetMonochromeTextDelegateInstance).ToPointer();

                _PutMonochromeTextDelegateInstance += _PutMonochromeTextDelegateHook;
                vfptr0[8] = Marshal.GetFunctionPointerForDelegate(_PutMonochromeTextDelegateInstance).ToPointer();

                _GetTextColorDelegateInstance += _GetTextColorDelegateHook;
                vfptr0[9] = Marshal.GetFunctionPointerForDelegate(_GetTextColorDelegateInstance).ToPointer();

                _PutTextColorDelegateInstance += _PutTextColorDelegateHook;
                vfptr0[10] = Marshal.GetFunctionPointerForDelegate(_PutTextColorDelegateInstance).ToPointer();

                _GetColorMaskDownSamplingDelegateInstance += _GetColorMaskDownSamplingDelegateHook;
                vfptr0[11] = Marshal.GetFunctionPointerForDelegate(_GetColorMaskDownSamplingDelegateInstance).ToPointer();

                _PutColorMaskDownSamplingDelegateInstance += _PutColorMaskDownSamplingDelegateHook;
                vfptr0[12] = Marshal.GetFunctionPointerForDelegate(_PutColorMaskDownSamplingDelegateInstance).ToPointer();

                _GetProcessPicturesAsBackgroundDelegateInstance += _GetProcessPicturesAsBackgroundDelegateHook;
                vfptr0[13] = Marshal.GetFunctionPointerForDelegate(_GetProcessPicturesAsBackgroundDelegateInstance).ToPointer();

                _PutProcessPicturesAsBackgroundDelegateInstance += _PutProcessPicturesAsBackgroundDelegateHook;
                vfptr0[14] = Marshal.GetFunctionPointerForDelegate(_PutProcessPicturesAsBackgroundDelegateInstance).ToPointer();

                _GetUseBwImageAsTextMaskDelegateInstance += _GetUseBwImageAsTextMaskDelegateHook;
                vfptr0[15] = Marshal.GetFunctionPointerForDelegate(_GetUseBwImageAsTextMaskDelegateInstance).ToPointer();

                _PutUseBwImageAsTextMaskDelegateInstance += _PutUseBwImageAsTextMaskDelegateHook;
                vfptr0[16] = Marshal.GetFunctionPointerForDelegate(_PutUseBwImageAsTextMaskDelegateInstance).ToPointer();

                _GetAssignPdfLayersToMrcPlanesDelegateInstance += _GetAssignPdfLayersToMrcPlanesDelegateHook;
                vfptr0[17] = Marshal.GetFunctionPointerForDelegate(_GetAssignPdfLayersToMrcPlanesDelegateInstance).ToPointer();

                _PutAssignPdfLayersToMrcPlanesDelegateInstance += _PutAssignPdfLayersToMrcPlanesDelegateHook;
                vfptr0[18] = Marshal.GetFunctionPointerForDelegate(_PutAssignPdfLayersToMrcPlanesDelegateInstance).ToPointer();

                _GetUseMultipleMasksDelegateInstance += _GetUseMultipleMasksDelegateHook;
                vfptr0[19] = Marshal.GetFunctionPointerForDelegate(_GetUseMultipleMasksDelegateInstance).ToPointer();

                _PutUseMultipleMasksDelegateInstance += _PutUseMultipleMasksDelegateHook;
                vfptr0[20] = Marshal.GetFunctionPointerForDelegate(_PutUseMultipleMasksDelegateInstance).ToPointer();

                // Storing the array marks the thunks as built and gives SetupManagedVTables its
                // source for slots 7 to 27.
                _Thunks = vfptr0;
            }

            // Built after _Thunks is set because SetupManagedVTables reads it.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Seven copied slots plus 21 thunks, 8 bytes each, for 224 bytes of unmanaged
                // memory.
                var vfptrPrimary = Marshal.AllocHGlobal(7 * 8 + vfptr0.Length * 8);
                __ManagedVTables[0] = vfptrPrimary.ToPointer();
                // Dereferencing __Instance gives this object's current vtable pointer, so the
                // first seven slots come from whatever table the first object had.
                SetupManagedVTables(*(IntPtr*) this.__Instance, vfptrPrimary, 7);
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            this.Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Every property below only forwards to its abstract Get or Put method, so the derived
        /// class supplies all reading and writing.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return this.GetApplication();
            }
        }

        public bool KeepBackground
        {
            get
            {
                return this.GetKeepBackground();
            }

            set
            {
                this.PutKeepBackground(value);
            }
        }

        public int BackgroundColor
        {
            get
            {
                return this.GetBackgroundColor();
            }

            set
            {
                this.PutBackgroundColor(value);
            }
        }

        public int BackgroundDownSampling
        {
            get
            {
                return this.GetBackgroundDownSampling();
            }

            set
            {
                this.PutBackgroundDownSampling(value);
            }
        }

        public bool MonochromeText
        {
            get
            {
                return this.GetMonochromeText();
            }

            set
            {
                this.PutMonochromeText(value);
            }
        }

        public int TextColor
        {
            get
            {
                return this.GetTextColor();
            }

            set
            {
                this.PutTextColor(value);
            }
        }

        public int ColorMaskDownSampling
        {
            get
            {
                return this.GetColorMaskDownSampling();
            }

            set
            {
                this.PutColorMaskDownSampling(value);
            }
        }

        /// <summary>
        /// Uses the three-state enum rather than bool, passed unchanged to and from the abstract
        /// pair.
        /// </summary>
        public FREngine.ThreeStatePropertyValueEnum ProcessPicturesAsBackground
        {
            get
            {
                return this.GetProcessPicturesAsBackground();
            }

            set
            {
                this.PutProcessPicturesAsBackground(value);
            }
        }

        public bool UseBwImageAsTextMask
        {
            get
            {
                return this.GetUseBwImageAsTextMask();
            }

            set
            {
                this.PutUseBwImageAsTextMask(value);
            }
        }

        public bool AssignPdfLayersToMrcPlanes
        {
            get
            {
                return this.GetAssignPdfLayersToMrcPlanes();
            }

            set
            {
                this.PutAssignPdfLayersToMrcPlanes(value);
            }
        }

        public bool UseMultipleMasks
        {
            get
            {
                return this.GetUseMultipleMasks();
            }

            set
            {
                this.PutUseMultipleMasks(value);
            }
        }

        /// <summary>
        /// The abstract pairs are declared in the same order as thunk slots 0 to 20.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        public abstract bool GetKeepBackground();

        public abstract void PutKeepBackground(bool Value);

        public abstract int GetBackgroundColor();

        public abstract void PutBackgroundColor(int Value);

        public abstract int GetBackgroundDownSampling();

        public abstract void PutBackgroundDownSampling(int Value);

        public abstract bool GetMonochromeText();

        public abstract void PutMonochromeText(bool Value);

        public abstract int GetTextColor();

        public abstract void PutTextColor(int Value);

        public abstract int GetColorMaskDownSampling();

        public abstract void PutColorMaskDownSampling(int Value);

        public abstract FREngine.ThreeStatePropertyValueEnum GetProcessPicturesAsBackground();

        public abstract void PutProcessPicturesAsBackground(FREngine.ThreeStatePropertyValueEnum Value);

        public abstract bool GetUseBwImageAsTextMask();

        public abstract void PutUseBwImageAsTextMask(bool Value);

        public abstract bool GetAssignPdfLayersToMrcPlanes();

        public abstract void PutAssignPdfLayersToMrcPlanes(bool Value);

        public abstract bool GetUseMultipleMasks();

        public abstract void PutUseMultipleMasks(bool Value);

        /// <summary>
        /// Compares by native address, so two distinct wrappers over the same object are equal. Two
        /// nulls are equal; exactly one null is not.
        /// </summary>
        public static bool operator==(IPDFMRCParams obj1, IPDFMRCParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            // Reached only when at least one side is non-null. A mismatch here means exactly one
            // side is null, which also keeps the dereference below from seeing null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IPDFMRCParams obj1, IPDFMRCParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects that are not IPDFMRCParams, then defers to the
        /// address comparison of ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            IPDFMRCParams other;
            other = obj as IPDFMRCParams;
            if (ReferenceEquals(other, null))
                return false;

            return other == this;
        }

        /// <summary>
        /// Hashes the native address, so objects that are equal under == share a hash code. A
        /// wrapper whose __Instance is zero hashes like any other zero address.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}

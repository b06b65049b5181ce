/*
 * Wraps a native tab-stop object in an abstract managed class. The class exposes the tab's owner,
 * its position, its alignment and its leader type through abstract getters with matching read-only
 * properties. Construction follows two paths: adopting an existing native pointer, which keeps
 * that object's own virtual table, or allocating an owned 8-byte block that is registered in
 * NativeToManagedMap and given a shared replacement table. Equality and hashing compare the native
 * address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>ITabPosition Абстрактный класс позиций табуляции</para>
    /// <para>/// ITabPosition represents a tab stop on a tab ruler of paragraph's</para>
    /// <para>/// TabPositions property. /// For example, this interface can be useful it you</para>
    /// <para>/// work with COM library directly from Visual Basic, which does not support</para>
    /// <para>/// collections.</para>
    /// <para>/// GetAlignment, GetTabLeaderType Get property</para>
    ///</summary>
    public unsafe abstract partial class ITabPosition : IDisposable
    {
        /// <summary>
        /// The native object is just its virtual-table pointer at offset 0, 8 bytes in total, the
        /// same size the owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the native default constructor by its mangled name with the Cdecl
            /// convention, building into the memory passed as __instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITabPosition@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imports the native copy constructor, which copies from the object at _0 into the
            /// memory at __instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITabPosition@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Turns a native address back into its managed wrapper. The owning constructors add their
        /// block here before their table is installed.
        /// </summary>
        internal readonly static System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITabPosition>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITabPosition>();

        private protected int __PointerAdjustment;
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetPositionDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ParagraphTabAlignmentEnumPtr _GetAlignmentDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_TabLeaderTypeEnumPtr _GetTabLeaderTypeDelegateInstance;
        /// <summary>
        /// The table pointer seen when the wrapper first took the block. Non-null marks the wrapper
        /// as already set up, so SetupVTables skips all its work.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// A single replacement table shared by all instances of the class, created on the first
        /// full run of SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native entry points for the four hooks. The static delegate fields keep the delegates
        /// alive, so the garbage collector cannot collect them while native code can still call
        /// through these pointers.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Set only by the constructors that allocate the native block themselves.
        /// </summary>
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// <para>TECHNICAL NOTES</para>
        /// <para>Return application object that owner of tab.</para>
        /// <para>Result - application object.</para>
        /// <para>This function is used to determine tab's owner. This method returns</para>
        /// <para>Idispatch identification of tab's owner - instance of IEngine object.</para>
        ///</summary>

        public abstract FREngine.IEngine GetApplication();

        /// <summary>
        /// <para>Result - position of tab stop.</para>
        /// <para>The value of Position item is a distance between paragraph's left</para>
        /// <para>margin end start point of tab stop.</para>
        ///</summary>

        public abstract int GetPosition();

        /// <summary>
        /// <para>Result - alignment of tab ( ParagraphTabAlignmentEnum).</para>
        /// <para>The value of Alignment item specifies the alignment applied to tab</para>
        /// <para>stop.</para>
        ///</summary>

        public abstract FREngine.ParagraphTabAlignmentEnum GetAlignment();

        /// <summary>
        /// <para>Result - type of tab leader (TabLeaderTypeEnum).</para>
        /// <para>The value of TabLeaderType item specifies that brief characters like</para>
        /// <para>dot or dash patterns are inserted before and leading beside the tab</para>
        /// <para>stop.</para>
        ///</summary>

        public abstract FREngine.TabLeaderTypeEnum GetTabLeaderType();

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Converts the pointer to void* and builds the concrete ITabPositionInternal wrapper
        /// around the existing native object.
        /// </summary>
        internal static ITabPosition __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ITabPositionInternal((void*) native, skipVTables);
        }

        internal static ITabPosition __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ITabPositionInternal(native, skipVTables);
        }

        /// <summary>
        /// For a native object owned elsewhere. A null pointer leaves __Instance at zero. Otherwise
        /// storing the current table pointer here makes later SetupVTables calls return at once, so
        /// the native table stays in place.
        /// </summary>
        private protected ITabPosition(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
        }

        /// <summary>
        /// Allocates and owns an 8-byte block and registers it in the map before installing the
        /// table. The argument to SetupVTables is false for every derived type, so derived wrappers
        /// receive the full table.
        /// </summary>
        private protected ITabPosition()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITabPosition");
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source, matching the native reference parameter,
        /// then allocates and registers like the default constructor.
        /// </summary>
        private protected ITabPosition(ITabPosition _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr0 = (_0 is null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((ITabPosition.__Internal*) __Instance) = *((ITabPosition.__Internal*) __ptr0);
            SetupVTables(GetType().FullName == "FREngine.ITabPosition");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// <para>TECHNICAL NOTES</para>
        /// <para>Return application object that owner of tab.</para>
        /// <para>Result - application object.</para>
        /// <para>This function is used to determine tab's owner. This method returns</para>
        /// <para>Idispatch identification of tab's owner - instance of IEngine object.</para>
        ///</summary>
        public FREngine.IEngine Application => GetApplication();

        /// <summary>
        /// <para>Result - position of tab stop.</para>
        /// <para>The value of Position item is a distance between paragraph's left</para>
        /// <para>margin end start point of tab stop.</para>
        ///</summary>
        public int Position => GetPosition();

        /// <summary>
        /// <para>Result - alignment of tab ( ParagraphTabAlignmentEnum).</para>
        /// <para>The value of Alignment item specifies the alignment applied to tab</para>
        /// <para>stop.</para>
        ///</summary>
        public FREngine.ParagraphTabAlignmentEnum Alignment => GetAlignment();

        /// <summary>
        /// <para>Result - type of tab leader (TabLeaderTypeEnum).</para>
        /// <para>The value of TabLeaderType item specifies that brief characters like</para>
        /// <para>dot or dash patterns are inserted before and leading beside the tab</para>
        /// <para>stop.</para>
        ///</summary>
        public FREngine.TabLeaderTypeEnum TabLeaderType => GetTabLeaderType();

        /// <summary>
        /// Hooks take the native object pointer first, return an int status and pass their result
        /// back through the pointer argument.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetPositionDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetAlignmentDelegateHook(IntPtr __instance, FREngine.ParagraphTabAlignmentEnum* Result)
        {
            return 0;
        }

        private static int _GetTabLeaderTypeDelegateHook(IntPtr __instance, FREngine.TabLeaderTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// The first guard makes repeat calls do nothing. The thunks and the shared table are built
        /// once per process; each later owned instance only has its first 8 bytes pointed at the
        /// shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Thunk order is GetApplication, GetPosition, GetAlignment, GetTabLeaderType, the same
            // order in which the getters are declared.
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetPositionDelegateInstance += _GetPositionDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetPositionDelegateInstance).ToPointer();
                _GetAlignmentDelegateInstance += _GetAlignmentDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetAlignmentDelegateInstance).ToPointer();
                _GetTabLeaderTypeDelegateInstance += _GetTabLeaderTypeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetTabLeaderTypeDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 11 slots of 8 bytes each, 88 bytes in all: 7 carried over from the existing
                // table and 4 for the thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(11 * 8);
                __ManagedVTables[0] = vfptr0;
                // Slots 0 to 6 are copied unchanged from the table already in the block, so those
                // entries keep their previous behaviour.
                vfptr0[0] = ((void**) ((IntPtr*) __Instance)[0])[0];
                vfptr0[1] = ((void**) ((IntPtr*) __Instance)[0])[1];
                vfptr0[2] = ((void**) ((IntPtr*) __Instance)[0])[2];
                vfptr0[3] = ((void**) ((IntPtr*) __Instance)[0])[3];
                vfptr0[4] = ((void**) ((IntPtr*) __Instance)[0])[4];
                vfptr0[5] = ((void**) ((IntPtr*) __Instance)[0])[5];
                vfptr0[6] = ((void**) ((IntPtr*) __Instance)[0])[6];
                // Slots 7 to 10 hold the thunks. For example, native slot 9 leads to _Thunks[2],
                // the GetAlignment hook, and slot 10 leads to the GetTabLeaderType hook.
                vfptr0[7] = (void*) _Thunks[0];
                vfptr0[8] = (void*) _Thunks[1];
                vfptr0[9] = (void*) _Thunks[2];
                vfptr0[10] = (void*) _Thunks[3];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Both null means equal, and exactly one null means unequal. Otherwise the native
        /// addresses decide, so separate wrappers around one tab stop compare equal.
        /// </summary>
        public static bool operator==(ITabPosition obj1, ITabPosition obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(ITabPosition obj1, ITabPosition obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Anything that is not an ITabPosition gives false; for an ITabPosition this defers to
        /// operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            var __objITabPosition = obj as FREngine.ITabPosition;
            return !ReferenceEquals(__objITabPosition, null) &&
                obj is FREngine.ITabPosition && this == (FREngine.ITabPosition) obj;
        }
        /// <summary>
        /// Based on the native address, the same value operator== compares, so equal wrappers
        /// always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
